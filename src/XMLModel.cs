/*
 * Keeps a reference to an XMLView and makes it load its XML as soon as it is registered.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class XMLModel
{
	
	
	
	private XMLView _xmlView;
	
	public virtual XMLView GetXMLView()
	{
	    return _xmlView;
	}
	
	public virtual void SetXMLView(XMLView value)
	{
	    _xmlView       = value;
		_xmlView.LoadXML();
	}
	
	public virtual void Main()
	{		
		
	}
}
