using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies the sky and sun setting chosen in the menu, once per frame.
/// </summary>
public class EnvironmentHander : MonoBehaviour {

    public Material CleanSky;
    public Material StaryNight;
    public Material Dusk;

    public Light Sunlight;

    public Material TruckBody;
    

	// Use this for initialization
	void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
		// EnvironmentNo 1 is a bright sky; 2 and 3 use a dim sky and light. Any other value leaves
		// the scene as it is.
		if (MenuMaster.EnvironmentNo == 1 )
        {
            RenderSettings.skybox = CleanSky;
            // "_Exposure" is the skybox shaders' exposure property; a shader without it ignores the
            // call.
            RenderSettings.skybox.SetFloat("_Exposure", 1.44f);
            Sunlight.intensity = 1.2f;
        }

        else if (MenuMaster.EnvironmentNo == 2)
        {
            RenderSettings.skybox = StaryNight;
            RenderSettings.skybox.SetFloat("_Exposure", 0.44f);
            Sunlight.intensity = 0.4f;
        }

        else if (MenuMaster.EnvironmentNo == 3)
        {
            // event
            if (GoogleAnalytics.instance)
            {
                // Runs every frame while setting 3 is active, so a screen hit is logged each
                // frame.
                GoogleAnalytics.instance.LogScreen("Environment setting");
            }

            RenderSettings.skybox = Dusk;
            RenderSettings.skybox.SetFloat("_Exposure", 0.44f);
            Sunlight.intensity = 0.4f;
        }


	}

}
