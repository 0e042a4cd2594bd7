/*
 * Builds an XML request string: callers set Query, add query and form values, then call getDTO,
 * which wraps them with the shared Common header fields.
 */
using System;

public class DTO
{
	public string Query = "";
	string QueryKey = "";
	string QueryValue = "";
	string Form = "";
    public string Operation = "";
	public string getDTO()
    {
        return "<XML><Version>" + Common.Version + "</Version><VersionNumber>" + Common.VersionNumber 
            + "</VersionNumber><SessionKey>" + Common.SessionKey + "</SessionKey>"
        +"<Query>" + Query + "</Query>"
        + "<QueryKey>" + QueryKey + "</QueryKey>"
        + "<QueryValue>" + QueryValue + "</QueryValue>"
        + "<Username>" + Common.Username + "</Username>"
        + "<Operation>" + Operation + "</Operation>"
        + "<FormParameters>" + Form + "</FormParameters>"
        + "</XML>";
        
    }
    
	public void AddFormValue(string Field, string Value)
	{
		Form = Form + "<Parameter>";
		Form = Form + "<Key>" +getXMLString(Field)+"</Key>";
		Form = Form + "<Value>" + getXMLString(Value)+"</Value>";
		Form = Form + "</Parameter>";
	}
    
	/// <summary>
	/// Keys and values are kept as parallel comma-separated lists, so Customer=C1 followed by ROW=3
	/// gives "Customer,ROW" and "C1,3".
	/// </summary>
	public void AddQueryValue(string Key, string Value)
	{

		if(QueryKey.Length > 0)
		{
			QueryKey += ",";
		}
		QueryKey += getXMLString(Key);

		if(QueryValue.Length>0)
		{
			QueryValue += ",";
		}
		QueryValue += getXMLString(Value);
	}

	public string getXMLString(string content)
	{
		// Ampersands are replaced first so the entities added next are not escaped twice; null
		// content throws.
		content = content.Replace("&", "&amp;");
		content = content.Replace("<", "&lt;");
		content = content.Replace(">", "&gt;");
		content = content.Replace("\"", "&quot;");
		return content;
	}
    
}
