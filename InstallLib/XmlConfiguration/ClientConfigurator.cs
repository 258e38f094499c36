using System.Xml;

namespace XmlConfiguration
{
    public class ClientConfigurator : XmlConfigurator
    {

        public ClientConfigurator(string strFileName)
            : base(strFileName)
        {

        }

         public void SetCulture(string newCulture)
         {
       
            // The path is relative to the document, so the root must be <configuration>. Only the
            // first add with key 'culture' is changed.
            XmlNode node = XMLdoc.SelectSingleNode("configuration/appSettings/add[attribute::key='culture']");
         
            // With no culture entry the file is left unchanged and no error is reported.
            if(node != null)
            {
                XmlNode valueNode = node.Attributes.GetNamedItem("value");
                valueNode.Value = newCulture;

            }
         }


         /// <summary>
         /// Nastav server na kterem je dostupny server, zde se predpoklada, ze konfiguracni soubor obsahuje
         /// u remote objectu pouze jeden server
         /// </summary>
         /// <param name="node">node odkud se hleda</param>
         /// <param name="strServer">jmeno serveru</param>
         /// <param name="raw">true - hodnota se zapise beze zmeny</param>
         public void SetServer(XmlNode node,string strServer,bool raw)
         {
             
             // Walks every node depth-first and rewrites every matching attribute, not only the
             // first.
             for (int i = 0; i < node.ChildNodes.Count; i++)
             {
          
                 // Only elements have attributes. Text and comment nodes return null here.
                 if (node.ChildNodes[i].Attributes != null)
                 {
                     for (int j = 0; j < node.ChildNodes[i].Attributes.Count; j++)
                     {
                         // Guards Substring, which throws on values shorter than six characters.
                         // The prefix test is case-sensitive.
                         if (node.ChildNodes[i].Attributes[j].Value.Length >= 6)
                         {
                             if (node.ChildNodes[i].Attributes[j].Value.Substring(0, 6) == "tcp://")
                             {
                                 if (raw)
                                 {
                                     node.ChildNodes[i].Attributes[j].Value = strServer;
                                 }
                                 else
                                 {
                                     node.ChildNodes[i].Attributes[j].Value = "tcp://" + strServer + ":8888/modulAldemexServer";
                                 }
                             }
                         }
                     }
                 }
                 
                 SetServer(node.ChildNodes[i],strServer,raw);
                 
             }
         }

		 /// <summary>
		 /// Nastavi server v konfiguracnim souboru (vsechny hodnoty atributu zacinajici "tcp://")
		 /// </summary>
		 /// <param name="strServer">jmeno serveru</param>
		 /// <param name="raw">true - hodnota se zapise beze zmeny</param>
		 public void SetServer(string strServer,bool raw)
		 {
		 	 // Starts at the document node, unlike GetValue, so no root position is assumed.
		 	 SetServer(XMLdoc,strServer, raw);
		 }


		 /// <summary>
         /// ziskej typ autentizace
         /// </summary>
         /// <returns>nastaveni</returns>
         public string GetCfgSecurity()
         {
 			return GetValue("ConfigSecurity");
         }


		 internal string GetServer(string clientConfFile)
		 {
		   XmlNode node = XMLdoc.SelectSingleNode("configuration/appSettings/add[attribute::key='url']");
         
            if(node != null)
            {
                XmlNode valueNode = node.Attributes.GetNamedItem("value");
				return valueNode.Value; 
            }

		   return null;
		 }
	}
}
