using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace pRoMiSeLanguage
{
    public class Language_Data
    {
        public string Lang;
    }

    public class pRoMiSeLanguage
    {
        // The texts of one page, group and language, in file order; textId -1 gives all of them, another the one at that number.
        public static List<Language_Data> ListLangInfo(int pageId, int groupId, int textId, int langId, string path)
        {
            XmlDocument doc = new XmlDocument();
            // Backslashes become the platform separator, so Windows-style paths load elsewhere.
            doc.Load(path.Replace('\\', Path.DirectorySeparatorChar));
            string xpath = "/Language/Page[@ID='" + pageId + "']/Group[@ID='" + groupId + "'][@LangID='" + langId + "']/Text";
            // XPath positions start at 1, so textId 1 gives the first text; no match gives an
            // empty list.
            if (textId != -1)
                xpath += "[" + textId + "]";
            List<Language_Data> lstMsg = new List<Language_Data>();
            foreach (XmlNode node in doc.SelectNodes(xpath))
            {
                Language_Data data = new Language_Data();
                data.Lang = node.InnerText;
                lstMsg.Add(data);
            }
            return lstMsg;
        }
    }
}
