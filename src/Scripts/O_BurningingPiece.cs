/*
 * Shows a short fire effect on one grid cell: it grows, then shrinks, while cycling 16 frames.
 * After 1.1 seconds it clears that cell's fieldDim3 flag and destroys itself.
 */
using UnityEngine;

public class O_BurningingPiece : MonoBehaviour {


    private float timeCr;
    private float timeCadr;
    private float scale=0.6f;
    
    private float x;
    private float y;
    private float z;
    private int   cadr;
    
    
    
    // поведение: 
	// 0 - рост 
	// 1 - уменьшение 
	// 100 - покой 
	private int   levelBehaviour;
    
    public int  ix = 0;
    public int  iy = 0;
    
    
    
    private Transform  goTransform = null;
	
	void Start () {  			

     scale = 0.6f;
	 goTransform = gameObject.transform;
	 
	 // таймер 
	 timeCr = Time.time;
     
	 cadr = Random.Range(1,16);
	 
     x = gameObject.transform.localPosition.x;
     y = gameObject.transform.localPosition.y; 
     z = gameObject.transform.localPosition.z; 
	}  
	
	void Update () 
	{ 
	  // базовый код 
	  // ============================
      switch (levelBehaviour)
       {
       // ожидание 
	   //=====================================
       case 0: 
             // Eases toward 1.5 but switches to shrinking at 1.2.
             scale = Utilites.CurveValue3 (scale, 1.5f, 1); 
             if (scale>=1.2f) levelBehaviour=1;
       break;

       // конус устанавливается 
	   //=====================================
       case 1: 
             scale = Utilites.CurveValue3 (scale, 0.4f, 1); 
             // Reaches state 100 only if the easing lands exactly on 0.4.
             if (scale==0.4f) levelBehaviour=100;
       break;       
       }

	  goTransform.localScale = new Vector3 (scale, scale, scale);
	  // Raises the object by scale / 3.6, tied to its growth.
	  goTransform.localPosition = new Vector3(x, y + scale/3.6f, z);
	
      // анимация 
      if (Time.time-timeCadr>0.04f)
       {
        timeCadr=Time.time; cadr++;
       if (cadr>16) cadr=1;
	   Utilites.SetTextureCadr(gameObject, cadr);
       renderer.material = mat.fire1;      
       }

	  
	 // время жизни 
	 if (Time.time-timeCr>1.1f)
	 {
        // The creator must set ix and iy before 1.1 seconds pass, because the cell is cleared
        // here.
        O_Level.fieldDim3[ix, iy]=0;
        Destroy(gameObject);
	 }
	}
	
	
	
}
