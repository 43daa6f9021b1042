/*
 * Holds an attachment's file name and base64 content, serialized to JSON when a message is sent.
 */
using System;
using System.Windows.Forms;

namespace JalrorenXml
{
    [Serializable]
    public class WEAXml
    {
        public string nomefile { get; set; }
        public string base64filecontent { get; set; }
    }
}
