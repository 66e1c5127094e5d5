/*
 * Looks up a word against a remote definitions service and delivers the parsed results
 * asynchronously. Define builds the request URL from the stored token, sets Downloading, and
 * starts a download whose callback parses the XML response into results, raises Defined, and
 * finally clears Downloading. Failures never throw to the caller; they arrive as a single error
 * entry instead.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Xml.Serialization;

namespace dalridex.Abbreviations
{


    public class Abbreviations : INotifyPropertyChanged
    {
        String Token = "";
        private bool _downloading = false;



        public Abbreviations(String token)
        {
            this.Token = token;
        }

        static void Download(DownloadStringCompletedEventHandler ondownload, String url)
        {
            WebClient w = new WebClient();
            w.DownloadStringCompleted += ondownload;
            w.DownloadStringAsync(new Uri(url));
        }

        public delegate void DefineEventHandler(object sender, results e);
        public DefineEventHandler Defined;

        public bool Downloading
        {
            get { return _downloading; }
            set
            {
                // PropertyChanged fires only on an actual change, so setting true twice raises one
                // notification.
                if (value != _downloading)
                {
                    _downloading = value;
                    NotifyPropertyChanged("Downloading");
                }
            }
        }

        public void Define(String word)
        {
            // A null word is sent as an empty string; the token is inserted unescaped.
            String Url = "http://www.abbreviations.com/services/v1/defs.aspx?tokenid=" + Token + "&word=" + Uri.EscapeDataString(word ?? "");
            // Starts empty so the failure path has a collection to add to; it is replaced only if
            // deserialization finishes.
            results temp = new results();
            Downloading = true;

            Download(delegate(Object sender, DownloadStringCompletedEventArgs e)
            {
                bool parsed = false;
                if (!e.Cancelled && e.Error == null)
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(results));
                        // Re-encodes the downloaded text as UTF-8 bytes so the serializer can read
                        // it from a stream.
                        Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(e.Result.ToString());
                        System.IO.MemoryStream s = new System.IO.MemoryStream(bytes);

                        temp = (results)serializer.Deserialize(s);
                        parsed = true;
                    }
                    catch { }
                }
                // Cancelled, failed or unparseable downloads all produce the same single Error
                // item.
                if (!parsed)
                {
                    temp.Items.Add(new resultsResult { term = "Error",definition="Failed to connect, or failed to parse.\r\nMake sure the device is connected to the internet and try again" });
                }
                // Handler exceptions are swallowed so Downloading is always reset afterwards.
                try
                {
                    if (Defined != null)
                    { Defined(this, temp); }
                }
                catch { }
                Downloading = false;
            }, Url);
        }


        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
