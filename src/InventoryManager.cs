/*
 * Lets the player pick a truck color. The four button handlers record the choice in a private
 * field and in the static VehicleColor, which outlives the scene for other code to read. While
 * TruckSetting is active, Update tints the Truck_Body material to the chosen color every frame.
 * Before any button is pressed, no case matches and the material is left alone.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour {

    public Material Truck_Body;

    public GameObject TruckSetting;
    private string TruckColor;
    
    public static string VehicleColor;

    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
        if ( TruckSetting.gameObject.activeSelf)
        {
            switch (TruckColor)
            {
                case ("Red"):
                    Truck_Body.color = Color.red;
                    break;

                case ("Green"):
                    Truck_Body.color = Color.green;
                    break;

                case ("Blue"):
                    Truck_Body.color = Color.blue;
                    break;

                case ("Yellow"):
                    Truck_Body.color = Color.yellow;
                    break;


            }
        }
		

	}



    public void RedTruckActive()
    {
        TruckColor = "Red";
        VehicleColor = "Red";

    }

    public void GreenTruckActive()
    {
        TruckColor = "Green";
        VehicleColor = "Green";

    }

    public void BlueTruckActive()
    {
        TruckColor = "Blue";
        VehicleColor = "Blue";

    }

    public void YellowTruckActive()
    {
        TruckColor = "Yellow";
        VehicleColor = "Yellow";

    }



}
