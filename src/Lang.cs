/*
 * Loads the localized strings for one language from the lang XML resource into a name-to-text
 * table, which getString then reads by name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;

public class Lang {

	Hashtable Strings;

	public Lang(string language)
	{
		setLanguage(language);
	}

	public void setLanguage(string language)
	{
		TextAsset LanguageXmlTxt = (TextAsset)Resources.Load("lang");
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(LanguageXmlTxt.text);
        Strings = new Hashtable();
		
		// Picks the root's child element named after the language; if there is none, the table
		// stays empty and each later getString logs an error.
		XmlElement LanguageElement = xml.DocumentElement[language];
		if (LanguageElement != null)
        {
			// Each child maps its name attribute to its inner text; a repeated name makes
			// Hashtable.Add throw.
			foreach (XmlElement entry in LanguageElement)
				Strings.Add(entry.GetAttribute("name"), entry.InnerText);
		}
		else
			Debug.LogError("The specified language does not exist: " + language);
	}

	public string getString(string name)
	{
		if (!Strings.ContainsKey(name))
		{
			Debug.LogError("The specified string does not exist: " + name);
			return String.Empty;
		}
		return (string)Strings[name];
	}
}
