/*
 * Holds one named byte payload, which is copied into a service reporting stream when an anomaly is
 * sent.
 */
using System;
using System.Windows.Forms;

namespace JalrorenXml
{
    [Serializable]
    public class Streams
    {
        public byte[] stream { get; set; } = null;
        public string stream_name { get; set; } = string.Empty;
    }
}
