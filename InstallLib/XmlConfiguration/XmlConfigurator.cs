using System.Xml;

namespace XmlConfiguration
{
	/// <summary>
	/// Obecna trida pro pristup k xml konfiguracnimu souboru.
	/// </summary>
	public class XmlConfigurator
	{
		
		/// <summary>
		/// xml dokument, ktery je zpracovan
		/// </summary>
		protected XmlDocument XMLdoc;

		/// <summary>
		/// nazev souboru
		/// </summary>
		protected string strFileName;
		
		/// <summary>
		/// Konstruktor, nacita xml konfiguracni soubor
		/// </summary>
		/// <param name="filename">nazev konfiguracniho souboru</param>
		public XmlConfigurator(string filename)
		{
			// The path is kept so SaveChanges writes back to the same file.
			strFileName = filename;
			XMLdoc = new XmlDocument();
			// Load throws if the file is missing or is not well-formed XML, so no instance exists
			// without a parsed document.
			XMLdoc.Load(strFileName);
		}

		/// <summary>
		/// Ulozi aktualni data xml dokumentu 
		/// </summary>
		public void SaveChanges()
		{
			// All Set calls change only the in-memory document until this is called.
			XMLdoc.Save(strFileName);
			
		}		
	   		
		/// <summary>
		/// najdi hodnotu pro zadany klic
		/// </summary>
		/// <param name="node">node odkut se hledase</param>
	    /// <param name="strNodeName">nazev klice</param>
		/// <returns>hodnota klice</returns>
		public string GetValue(XmlNode node, string strNodeName)
		{
			string strResult = null;
			// Depth-first search: the first element whose name matches exactly, case included, or the
			// first appSettings entry with that key, wins. Returns null when nothing matches.
			for(int i = 0; i < node.ChildNodes.Count;i++)
			{				
				if (node.ChildNodes[i].Name == strNodeName)
				{
					// An empty element gives "" rather than null, so callers can tell an empty key
					// from a missing one.
					if (node.ChildNodes[i].ChildNodes.Count == 0)
					{
						return "";
					}
					else
					{
						return node.ChildNodes[i].ChildNodes[0].Value;
					}

				}
				else if (JeKlicAdd(node.ChildNodes[i], strNodeName))
				{
					// appSettings form: <add key="strNodeName" value="..."/>
					XmlAttribute value = node.ChildNodes[i].Attributes["value"];
					return value == null ? "" : value.Value;
				}
				else
				{				
					strResult = GetValue(node.ChildNodes[i],strNodeName);
					if (strResult != null)
					{
						break;
					}
				}
			}
			return strResult;
		}


		/// <summary>
		/// Najdi hodnotu pro zadany klic, vyhleda se v celem dokumentu
		/// </summary>
		/// <param name="strNodeName">nazev klice</param>
		/// <returns>hodnota klice</returns>
		public string GetValue(string strNodeName)
		{
			// Searches below the root element of the document.
			return GetValue(XMLdoc.DocumentElement,strNodeName);			
		}


		/// <summary>
		/// Nastav hodnotu klice strNodeName na hodnotu strNodeValue
		/// </summary>
		/// <param name="node">node odkut se hledase</param>
		/// <param name="strNodeName">nazev klice</param>
		/// <param name="strNodeValue">nazev hodnoty</param>
		/// <returns>true - pokud se klic najde</returns>
		public bool SetValue(XmlNode node, string strNodeName, string strNodeValue)
		{
			bool ret = false;
			for(int i = 0; i < node.ChildNodes.Count;i++)
			{				
				if (node.ChildNodes[i].Name == strNodeName)
				{
					// InnerText replaces all children of the element with one text node. The
					// matched element is not searched further.
					node.ChildNodes[i].InnerText = strNodeValue;
					ret = true;
				}
				else if (JeKlicAdd(node.ChildNodes[i], strNodeName))
				{
					XmlAttribute value = node.ChildNodes[i].Attributes["value"];
					if (value == null)
					{
						value = node.ChildNodes[i].Attributes.Append(XMLdoc.CreateAttribute("value"));
					}
					value.Value = strNodeValue;
					ret = true;
				}
				else
				{
					// Stops after the first subtree that held a match. Matching siblings earlier
					// at this level have all been updated.
					if (SetValue(node.ChildNodes[i],strNodeName,strNodeValue))
					{
						ret = true;
						break;
					}
				
				}
			}
			return ret;			
		}

		/// <summary>
		/// Nastav hodnotu klice strNodeName na hodnotu strNodeValue
		/// Prohledava se celý soubor
		/// </summary>			
		/// <param name="strNodeName">nazev klice</param>
		/// <param name="strNodeValue">nazev hodnoty</param>
		/// <returns>true - pokud se klic najde</returns>
		public bool SetValue(string strNodeName, string strNodeValue)
		{
			return SetValue(XMLdoc.DocumentElement,strNodeName,strNodeValue);
		}

		/// <summary>
		/// Klic muze stat i jako polozka appSettings &lt;add key="klic" value="hodnota"/&gt;, ve ktere
		/// server (AppSettings) cte sve nastaveni.
		/// </summary>
		private static bool JeKlicAdd(XmlNode node, string strNodeName)
		{
			if (node.NodeType != XmlNodeType.Element || node.Name != "add")
			{
				return false;
			}
			XmlAttribute key = node.Attributes["key"];
			return key != null && key.Value == strNodeName;
		}
		
		
	}

}
