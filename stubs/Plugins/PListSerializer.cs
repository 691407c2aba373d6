// Stands in for PListSerializer, the Apple property-list (.plist) reader/writer that the game was built with
// (not in the repository). The real reading and writing are handed to the NuGet package plist-cil.
// Values come back as the game casts them: <integer> as int (long if it does not fit), <real> as float,
// <true/>/<false/> as bool, <string> as string, <dict> as Hashtable, <array> as ArrayList.
// A missing file leaves the table untouched (one line is printed), as the game's callers expect.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Claunia.PropertyList;

public static class PListSerializer
{
	public static void LoadPlistFromFile(string path, Hashtable target)
	{
		if (!File.Exists(path)) {
			UnityEngine.Debug.Log("PListSerializer: file doesn't exist: " + path);
			return;
		}
		NSDictionary root = PropertyListParser.Parse(new FileInfo(path)) as NSDictionary;
		if (root == null) {
			UnityEngine.Debug.Log("PListSerializer: root of the plist is not a dictionary: " + path);
			return;
		}
		FillHashtable(root, target);
	}

	public static void SavePlistToFile(string path, Hashtable source)
	{
		NSDictionary root = ToDictionary(source);
		// A plain file write: a missing folder throws DirectoryNotFoundException (the game creates its folders itself).
		using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write)) {
			PropertyListParser.SaveAsXml(root, stream);
		}
	}

	static void FillHashtable(NSDictionary dict, Hashtable target)
	{
		foreach (string key in dict.Keys) {
			target[key] = ToValue(dict[key]);
		}
	}

	static object ToValue(NSObject obj)
	{
		NSNumber number = obj as NSNumber;
		if (number != null) {
			if (number.isBoolean())
				return number.ToBool();
			if (number.isReal())
				return (float)number.ToDouble();
			long l = number.ToLong();
			if (l >= int.MinValue && l <= int.MaxValue)
				return (int)l;
			return l;
		}
		NSString str = obj as NSString;
		if (str != null)
			return str.Content;
		NSDictionary dict = obj as NSDictionary;
		if (dict != null) {
			Hashtable hash = new Hashtable();
			FillHashtable(dict, hash);
			return hash;
		}
		NSArray array = obj as NSArray;
		if (array != null) {
			ArrayList list = new ArrayList();
			foreach (NSObject item in array)
				list.Add(ToValue(item));
			return list;
		}
		NSDate date = obj as NSDate;
		if (date != null)
			return date.Date;
		NSData data = obj as NSData;
		if (data != null)
			return data.Bytes;
		return obj.ToObject();
	}

	static NSDictionary ToDictionary(IDictionary hash)
	{
		NSDictionary dict = new NSDictionary();
		foreach (DictionaryEntry entry in hash) {
			// A null value is not written; reading the file back gives null for that key again.
			if (entry.Value == null)
				continue;
			dict.Add(entry.Key.ToString(), ToNSObject(entry.Value));
		}
		return dict;
	}

	static NSObject ToNSObject(object value)
	{
		if (value is string)
			return new NSString((string)value);
		if (value is bool)
			return new NSNumber((bool)value);
		if (value is int || value is short || value is byte || value is sbyte || value is ushort || value is uint || value is long)
			return new NSNumber(Convert.ToInt64(value));
		if (value is float) {
			// Shortest text of the float (0.7f is written 0.7, not 0.699999988079071); read back it is the same float.
			string text = ((float)value).ToString("R", CultureInfo.InvariantCulture);
			return new NSNumber(double.Parse(text, CultureInfo.InvariantCulture));
		}
		if (value is double)
			return new NSNumber((double)value);
		if (value is IDictionary)
			return ToDictionary((IDictionary)value);
		if (value is byte[])
			return new NSData((byte[])value);
		if (value is DateTime)
			return new NSDate((DateTime)value);
		if (value is IList) {
			IList list = (IList)value;
			NSObject[] items = new NSObject[list.Count];
			for (int i = 0; i < list.Count; i++)
				items[i] = ToNSObject(list[i]);
			return new NSArray(items);
		}
		throw new ArgumentException("PListSerializer: cannot write a value of type " + value.GetType().FullName);
	}
}
