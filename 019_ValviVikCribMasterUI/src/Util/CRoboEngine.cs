/*
 * Talks to a RoboEngine server over HTTP. CRoboEngine builds a service proxy for the server name
 * and asks it for a window description or for search results as XML. It passes that text to
 * CRoboEngineWindow.SetData or CRoboEngineResultEnum.SetData, which parse it into fields, and
 * CRoboEngineResultEnum then hands the results out one at a time through Reset and Next.
 * IsServerOnline is a separate quick probe that calls a version command with a short timeout. A
 * WebException becomes a null or false return; other errors propagate.
 */
using System;
using System.Net;
using System.Xml;
using System.Collections;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Holds browser-window options: a name, a URL, chrome flags, and a position and size whose
    /// units are chosen per edge.
    /// </summary>
    public class CRoboEngineWindow
    {
        public string m_strWindowName;
        public string m_strHelpURL;

        public bool m_bUseProp;
        public bool m_bToolbar;
        public bool m_bLocation;
        public bool m_bDirectories;
        public bool m_bStatus;
        public bool m_bScrollbars;
        public bool m_bMenubar;
        public bool m_bResizable;
        
        public int m_nLeft;
        public int m_nTop;
        public int m_nWidth;
        public int m_nHeight;

        /// <summary>
        /// The flags are named as percentages; SetData sets each one to true when the matching
        /// LeftType, TopType, WidthType or HeightType attribute is "0".
        /// </summary>
        public bool m_bLeftPercent;
        public bool m_bTopPercent;
        public bool m_bWidthPercent;
        public bool m_bHeightPercent;

        public CRoboEngineWindow()
        {
            m_strWindowName = "_blank";
            m_strHelpURL = "about:blank";

            m_bUseProp = false;
            m_bToolbar = m_bLocation = m_bDirectories = m_bStatus = m_bScrollbars = m_bMenubar = m_bResizable = true;

            // With the percent flags below, the defaults describe a window 5 in from the left and
            // top and 90 wide and high, all flagged as percentages.
            m_nLeft = m_nTop = 5;
            m_nWidth = m_nHeight = 90;
            m_bLeftPercent = m_bTopPercent = m_bWidthPercent = m_bHeightPercent = true;
        }

        /// <summary>
        /// Parses a Window element with Style and Location children into the fields, wrapping the
        /// input in a Data root so a fragment can be loaded. A missing element or attribute yields
        /// null and then a NullReferenceException, and a non-numeric coordinate makes int.Parse
        /// throw. Flags are true only for the exact text "1", so "true" gives false. Returns true
        /// whenever it completes.
        /// </summary>
        public bool SetData(String strXML)
        {
            XmlDocument cDom = new XmlDocument();
            // External resources such as DTDs are not fetched while loading.
            cDom.XmlResolver = null;
            cDom.LoadXml(String.Format("<Data>{0}</Data>", strXML));

            XmlNode cMain = cDom.SelectSingleNode("/Data/Window");
            XmlNode cStyle = cMain.SelectSingleNode("Style");
            XmlNode cLocation = cMain.SelectSingleNode("Location");
                
            m_strWindowName = cMain.Attributes["Name"].InnerText;
            m_bUseProp = cMain.Attributes["UseProp"].InnerText == "1";
            m_strHelpURL = cMain.Attributes["URL"].InnerText;

            m_bToolbar      = cStyle.Attributes["Toolbar"].InnerText == "1";
            m_bLocation     = cStyle.Attributes["Location"].InnerText == "1";
            m_bDirectories  = cStyle.Attributes["Directories"].InnerText == "1";
            m_bStatus       = cStyle.Attributes["Status"].InnerText == "1";
            m_bScrollbars   = cStyle.Attributes["Scrollbars"].InnerText == "1";
            m_bMenubar      = cStyle.Attributes["Menubar"].InnerText == "1";
            m_bResizable    = cStyle.Attributes["Resizable"].InnerText == "1";

            m_nLeft = int.Parse(cLocation.Attributes["Left"].InnerText);
            m_nTop = int.Parse(cLocation.Attributes["Top"].InnerText);
            m_nWidth = int.Parse(cLocation.Attributes["Width"].InnerText);
            m_nHeight = int.Parse(cLocation.Attributes["Height"].InnerText);

            m_bLeftPercent = cLocation.Attributes["LeftType"].InnerText == "0";
            m_bTopPercent = cLocation.Attributes["TopType"].InnerText == "0";
            m_bWidthPercent = cLocation.Attributes["WidthType"].InnerText == "0";
            m_bHeightPercent = cLocation.Attributes["HeightType"].InnerText == "0";

            return true;
        }
    }

    public class CRoboEngineResult
    {
        public int    m_nRank;
        public string m_strTitle;
        public string m_strURL;
        public string m_strSummary;
        public string m_strType;
        public string m_strImage;
        public string m_strFrame;

        public CRoboEngineResult()
        {
            m_nRank = 0;
            m_strTitle = m_strURL = m_strSummary = m_strType = m_strImage = m_strFrame = "";
        }
    }

    /// <summary>
    /// Holds parsed search results as seven parallel lists, one per field, where index i across all
    /// the lists forms one result; SetData must run before Next yields anything.
    /// </summary>
    public class CRoboEngineResultEnum
    {
        /// <summary>
        /// The cursor starts before the first result; -1 makes the first Next land on index 0.
        /// </summary>
        private int                 m_nIndex    = -1;
        /// <summary>
        /// One shared instance is overwritten and returned by every successful Next, so callers
        /// must copy its values before calling Next again.
        /// </summary>
        private CRoboEngineResult   m_cResult   = new CRoboEngineResult();
       
        private ArrayList   m_cRanks     = new ArrayList();
        private ArrayList   m_cTitles    = new ArrayList();
        private ArrayList   m_cURLs      = new ArrayList();
        private ArrayList   m_cSummaries = new ArrayList();
        private ArrayList   m_cTypes     = new ArrayList();
        private ArrayList   m_cImages    = new ArrayList();
        private ArrayList   m_cFrames    = new ArrayList();

        public CRoboEngineResultEnum()
        {}

        public bool Reset()
        {
            m_nIndex = -1;
            return true;
        }

        /// <summary>
        /// Advances the cursor and fills the shared result from the parallel lists. Past the end it
        /// steps back and returns null, so repeated calls at the end keep returning null and the
        /// cursor never passes Count.
        /// </summary>
        public CRoboEngineResult Next()
        {
            m_nIndex ++;
            if(m_nIndex < m_cRanks.Count)
            {
                // Rank is stored as a boxed int; ToString followed by int.Parse turns it back into
                // an int.
                m_cResult.m_nRank       = int.Parse(m_cRanks[m_nIndex].ToString());
                m_cResult.m_strTitle    = m_cTitles[m_nIndex].ToString();
                m_cResult.m_strURL      = m_cURLs[m_nIndex].ToString();
                m_cResult.m_strSummary  = m_cSummaries[m_nIndex].ToString();
                m_cResult.m_strType     = m_cTypes[m_nIndex].ToString();
                m_cResult.m_strImage    = m_cImages[m_nIndex].ToString();
                m_cResult.m_strFrame    = m_cFrames[m_nIndex].ToString();

                return m_cResult;
            }

            m_nIndex--;
            return null;
        }

        /// <summary>
        /// Replaces all earlier results with those in strXML. Every SearchResults element needs
        /// Rank, Image, Type, Frame, URL, Summary and Title children; if one is missing, a
        /// NullReferenceException is thrown.
        /// </summary>
        public bool SetData(String strXML)
        {
            m_cRanks.Clear();
            m_cTitles.Clear();
            m_cURLs.Clear();
            m_cSummaries.Clear();
            m_cTypes.Clear();
            m_cImages.Clear();
            m_cFrames.Clear();

            XmlDocument cDom = new XmlDocument();
            cDom.XmlResolver = null;
            cDom.LoadXml(String.Format("<Data>{0}</Data>", strXML));

            // Matches SearchResults elements that are great-grandchildren of the Data wrapper, so
            // each one must sit two elements deep in the returned XML, e.g. <A><B><SearchResults>.
            XmlNodeList cResults = cDom.SelectNodes("/*/*/*/SearchResults");
            for(int i=0, k=cResults.Count; i<k; i++)
            {
                XmlNode cCurrent = cResults.Item(i);
                m_cRanks.Add( int.Parse(cCurrent.SelectSingleNode("Rank").InnerText));
                m_cImages.Add(cCurrent.SelectSingleNode("Image").InnerText);
                m_cTypes.Add(cCurrent.SelectSingleNode("Type").InnerText);
                m_cFrames.Add(cCurrent.SelectSingleNode("Frame").InnerText);
                m_cURLs.Add(cCurrent.SelectSingleNode("URL").InnerText);
                m_cSummaries.Add(cCurrent.SelectSingleNode("Summary").InnerText);
                m_cTitles.Add(cCurrent.SelectSingleNode("Title").InnerText);
            }

            return true;
        }
    }

    public class CRoboEngine
    {
        public CRoboEngine()
        {}

        public CRoboEngineWindow RoboWindow(String strServer, String strType, String strData, String strData2)
        {
            try
            {
                CRoboEngineWindow   win = new CRoboEngineWindow();
                var wrappers = new RoboEngineService { Url = String.Format("http://{0}/RoboEngine/RoboEngine.dll?Handler=Default", strServer) };
                win.SetData(wrappers.RoboWindow(strType, strData, strData2));

                win.m_strHelpURL = String.Format("http://{0}/Robo/Bin/{1}", strServer, win.m_strHelpURL);

                return win;
            }
            catch (WebException)
            { }
            return null;
        }

        /// <summary>
        /// Runs a search of strProject for strSentence and returns an enumerator positioned before
        /// the first result, or null on a WebException.
        /// </summary>
        public CRoboEngineResultEnum Search(String strServer, String strProject, string strSentence)
        {

            try
            {
                CRoboEngineResultEnum result = new CRoboEngineResultEnum();

                var wrappers = new RoboEngineService { Url = String.Format("http://{0}/RoboEngine/RoboEngine.dll?Handler=Default", strServer) };
                result.SetData(wrappers.Search(strProject, strSentence));

                return result;
            }
            catch (WebException)
            { }
            return null;
        }

        /// <summary>
        /// Sends a GET to the server's version command and returns true only for a 200 reply. The
        /// 2000 ms timeout bounds the wait. A timeout, a connection failure or an error status
        /// raises a WebException and gives false.
        /// </summary>
        public bool IsServerOnline(String strServer)
        {
            bool bSuccess = false;
            string strURL = String.Format("http://{0}/robo/bin/robo.dll?mgr=sys&cmd=ver", strServer);

            try
            {
                HttpWebRequest cRequest = (HttpWebRequest)System.Net.WebRequest.Create(strURL);
                cRequest.Timeout = 2000;
                // The using block disposes the response, which releases the connection.
                using (HttpWebResponse cResponse = (HttpWebResponse)cRequest.GetResponse())
                {
                    if (cResponse != null && cResponse.StatusCode == HttpStatusCode.OK)
                    {
                        bSuccess = true;
                    }
                }
            }
            catch (WebException)
            { bSuccess = false; }

            return bSuccess;
        }
    }
}
