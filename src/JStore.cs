/*
 * Turns left mouse clicks into Google Play in-app purchase requests for a store screen. Update
 * checks each frame for a press, and MovingControls tests the pointer against the btn1 and btn2
 * textures, buying the first or second entry of allSkus while menu.IsClickedStoreBtn is true.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;

public class JStore : MonoBehaviour
{
    public GUITexture btn1;
    public GUITexture btn2;
    public GUITexture btn3;
    Vector3 Store_Textpos = new Vector3(0.4f, 0.85f, 2);
    Vector3 noadspos = new Vector3(0.06f, 0.19f, 1);
    Vector3 unlockgunspos = new Vector3(0.36f, 0.19f, 1);
    Vector3 unlockgunslevelspos = new Vector3(0.66f, 0.19f, 1);
    Vector3 Exit_BTpos = new Vector3(0f, 0f, 2);
    Vector3 Buy1pos = new Vector3(0.11f, 0.15f, 1);
    Vector3 Buy2pos = new Vector3(0.42f, 0.15f, 1);
    Vector3 Buy3pos = new Vector3(0.71f, 0.15f, 1);


    GUITexture Store_Text;
    GUITexture noads;
    GUITexture unlockguns;
    GUITexture unlockgunslevels;
    GUITexture Exit_BT;
    GUITexture Buy1;
    GUITexture Buy2;
    GUITexture Buy3;

	bool onTimeclick=false;
	bool mgamesclicked=false; 

	public GameObject storeObj;

    // Use this for initialization
    void Start()
    {
        checkLocks();
    }
    void checkLocks()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
			MovingControls(Input.mousePosition);
        }
    }
    void MovingControls(Vector2 position)
    {
		// The pointer is tested against each button's on-screen pixel rectangle. Separate ifs mean
		// a click inside both rectangles requests both products.
		if(btn1.GetScreenRect().Contains(position)&&menu.IsClickedStoreBtn)
        {
            Debug.Log("Btn Click1");
           
                // Takes the first SKU by index, so allSkus must hold at least one entry.
                GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[0]);             
			onTimeclick=true;
		}
		if(btn2.GetScreenRect().Contains(position)&&menu.IsClickedStoreBtn )
        {
            Debug.Log("Btn Click2");

            GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[1]);
			onTimeclick=true;
		} 

		
        
	}
  
}
