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
	/// Called once parsing has finished; the next scene loads only from here.
	/// </summary>
	public void XMLLoaded ()
	{
		PreloadModel.instance.LoadNextScene("MainMenu");
	}
}
