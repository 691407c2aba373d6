using UnityEngine;

public class O_M_Credits : MonoBehaviour 
{	public GameObject bClose;
	public const string bCloseName = "bClose";

	public GameObject page0;

	private string clickedName;

	void Update() 
	{	
		UMenu.ButtonLight(bClose, 1);

		if (O_Cursor.globalClickedObject) O_Clicked(O_Cursor.globalClickedObject.name);
	}

	void O_Clicked(string name) 
	{	switch (name)
		{	case bCloseName:
			{	
				UMenu.MenuOb(O_Menu.M_Credits, O_Menu.M_Options, "Down", 5);
				// Clearing the shared click stops the close from repeating on the next frame.
				O_Cursor.globalClickedObject = null;
				break;
			}
		}
	}

	void AllText()
	{
		Utilites.SetText(bCloseName, gameObject, "buttonClose");
		for(int i = 0; i <= 15; i++)
			Utilites.SetText("text" + i, page0, "textCredits" + i);
		Utilites.SetText("textCopyright", page0, "textCopyright");
	}

	void Start() 
	{	transform.localPosition = new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);

		bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		page0 = gameObject.transform.Find("page0").gameObject;
		AllText();
	}
}
