using UnityEngine;

using System.Xml.Serialization;


/// <summary>
/// View that parses the bundled XML settings and then hands off to the main menu.
/// </summary>
[System.Serializable]
public class XMLView : MonoBehaviour
{
    public TextAsset xmlAsset;
		
    private XMLModel _xmlModel;
    public GameObject AdBanner;
	 
    protected void Start()
    {      
        _xmlModel = new XMLModel();
        _xmlModel.SetXMLView(this);
    }

	public void LoadXML ()
	{
		// The parser is given this object as its loader before parsing.
		XMLReader.Loader = this.gameObject;
        XMLReader.ParseXML(xmlAsset.text); 
	}
	
	/// <summary>
	/// Called once parsing has finished; the free build shows the banner, whose No loads the next
	/// scene, and the paid build loads it from here.
	/// </summary>
	public void XMLLoaded ()
	{
		if(CONTROLLER.isFreeVersion)
			AdBanner.transform.localPosition=CONTROLLER.SHOWPOS;
		else
			PreloadModel.instance.LoadNextScene("MainMenu");
	}
}
