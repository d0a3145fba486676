/*
 * Searches a remote RSS feed for forum discussions and lists the results. Each of the three
 * buttons builds the same query URL from the search box and the page number in curPos, loads it
 * into rssDoc, and fills the list with one row per item. Selecting a row looks up the matching
 * item under nodeChannel by title and shows its description. Double-clicking a row downloads the
 * linked page, extracts a target address from it, and opens that address through a forum-viewer
 * URL in the browser. The node fields are shared across the handlers, so selection reads the
 * channel from the last load that parsed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace RSS_Reader
{
  public partial class frmMain
  {
    private XmlTextReader rssReader;
    private XmlDocument rssDoc;
    private XmlNode nodeRss;
    private XmlNode nodeChannel;
    private XmlNode nodeItem;
    private ListViewItem rowNews;
    /// <summary>
    /// This is the 1-based page number sent as the p parameter: a new search resets it to 1, and
    /// Next and Prev move it.
    /// </summary>
    int curPos;

    public frmMain()
    {
      InitializeComponent();
    }

    private void btnRead_Click(object sender, EventArgs e)
    {
      // A new search restarts at page 1, so the query text and the page match the rows shown.
      curPos = 1;
      lstNews.Items.Clear();

      this.Cursor = Cursors.WaitCursor;

      // The query text is URL-encoded and followed by a fixed order:newer term; for example, "cat
      // dog" on page 1 gives q=cat+dog+order%3Anewer&p=1.
      string url = "http://www.omgili.com/rss.search?q=" + System.Web.HttpUtility.UrlEncode(txtSearch.Text) + "+order%3Anewer&p=" + curPos;
      rssReader = new XmlTextReader(url);
      // With no resolver set, external resources that the reply refers to are not resolved.
      rssReader.XmlResolver = null;
      rssDoc = new XmlDocument();
      try {
        rssDoc.Load(rssReader);
      } catch (Exception ex) when (ex is WebException || ex is XmlException) {
        // No network, or a reply that isn't XML: the list stays empty and the failure is shown.
        this.Cursor = Cursors.Default;
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      } finally {
        // The reader is closed on both the success and the failure path, releasing its stream
        // before the tree is walked.
        rssReader.Close();
      }
      // The rss element is found among the document's top-level nodes, skipping the declaration,
      // comments and similar nodes by name.
      for (int i = 0; i < rssDoc.ChildNodes.Count; i++) {
        if (rssDoc.ChildNodes[i].Name == "rss")
          nodeRss = rssDoc.ChildNodes[i];
      }
      for (int i = 0; i < nodeRss.ChildNodes.Count; i++) {
        if (nodeRss.ChildNodes[i].Name == "channel")
          nodeChannel = nodeRss.ChildNodes[i];
      }
      // Each item becomes one row, with the title as the row text and the link as the first
      // subitem. The double-click handler reads that link back as SubItems[1].
      for (int i = 0; i < nodeChannel.ChildNodes.Count; i++) {
        if (nodeChannel.ChildNodes[i].Name == "item") {
          nodeItem = nodeChannel.ChildNodes[i];
          rowNews = new ListViewItem();
          rowNews.Text = nodeItem["title"].InnerText;
          rowNews.SubItems.Add(nodeItem["link"].InnerText);
          rowNews.ToolTipText = "Double-Click on an item to open the discussion";
          lstNews.Items.Add(rowNews);
        }
      }
      this.Cursor = Cursors.Default;
    }

    private void lstNews_SelectedIndexChanged(object sender, EventArgs e)
    {
      // SelectedIndexChanged also fires when a row is deselected, and then the count is 0, so
      // nothing changes.
      if (lstNews.SelectedItems.Count == 1) {
        // Rows keep no reference to their node, so the item is found again by matching title text,
        // and with duplicate titles the first item wins.
        for (int i = 0; i < nodeChannel.ChildNodes.Count; i++) {
          if (nodeChannel.ChildNodes[i].Name == "item") {
            nodeItem = nodeChannel.ChildNodes[i];
            if (nodeItem["title"].InnerText == lstNews.SelectedItems[0].Text) {
              string strDesc = nodeItem["description"].InnerText;
              // Carriage returns, line feeds and tabs are removed without replacement, so the
              // description shows as a single run of text.
              strDesc = strDesc.Replace("\r", "");
              strDesc = strDesc.Replace("\n", "");
              strDesc = strDesc.Replace("\t", "");
              txtContent.Text = strDesc;
              break;
            }
          }
        }
      }
    }

    private void lstNews_DoubleClick(object sender, EventArgs e)
    {
      StringBuilder sb = new StringBuilder();
      // The response body is read in chunks of up to 8192 bytes and appended to sb until Read
      // returns 0.
      byte[] buf = new byte[8192];

      // prepare the web page we will be asking for
      HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lstNews.SelectedItems[0].SubItems[1].Text);

      // execute the request
      HttpWebResponse response;
      try {
        // GetResponse raises WebException both for unreachable hosts and for error status codes.
        response = (HttpWebResponse)request.GetResponse();
      } catch (WebException ex) {
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      // we will read data via the response stream
      Stream resStream = response.GetResponseStream();

      string tempString = null;
      int count = 0;

      // Each chunk is decoded as ASCII on its own, so any byte above 127 becomes '?'.
      do {
        // fill the buffer with data
        count = resStream.Read(buf, 0, buf.Length);

        // make sure we read some data
        if (count != 0) {
          // translate from bytes to ASCII text
          tempString = Encoding.ASCII.GetString(buf, 0, count);

          // continue building the string
          sb.Append(tempString);
        }
      } while (count > 0);
      // Under Mono, a response left open holds its connection, and later requests wait for it.
      response.Close();

      string strResult = sb.ToString();
      string strRight;
      int intPos1;
      string[] arrStrRight;

      // Two page layouts are handled, told apart by whether the page text mentions the search
      // site's own name.
      if (strResult.Contains("Omgili")) {
        strRight = "http://";
        intPos1 = strResult.IndexOf(strRight);

        // A match at index 0 is skipped along with no match (-1), because the test is > 0.
        if (intPos1 > 0) {
          strRight = strResult.Substring(intPos1);
          arrStrRight = strRight.Split('"');

          if (arrStrRight.Length > 1) {
            // An address pointing back to the search site itself is ignored, so nothing opens.
            if (!(arrStrRight[0].Contains("omgili"))) {
              try {
                // The address and the row title are URL-encoded into the forum-viewer query and
                // passed to the shell, which opens them in the default browser.
                Process.Start("http://www.forumsite.example/open_forum.asp?link=" + System.Web.HttpUtility.UrlEncode(arrStrRight[0]) + "&subject=" + System.Web.HttpUtility.UrlEncode(lstNews.SelectedItems[0].SubItems[0].Text));
              } catch (Win32Exception ex) {
                // Win32Exception comes from Process.Start, for example when no program is
                // registered for the address.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
          }
        }
      } else {
        strRight = "Title:";
        intPos1 = strResult.IndexOf(strRight);

        if (intPos1 > 0) {
          strRight = strResult.Substring(intPos1);
          arrStrRight = strRight.Split('\'');

          // Element 1 exists once a single quote follows the marker; without a second quote, it
          // runs to the end of the page.
          if (arrStrRight.Length > 1) {
            try {
              Process.Start("http://www.forumsite.example/open_forum.asp?link=" + System.Web.HttpUtility.UrlEncode(arrStrRight[1]) + "&subject=" + System.Web.HttpUtility.UrlEncode(lstNews.SelectedItems[0].SubItems[0].Text));
            } catch (Win32Exception ex) {
              MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      // No upper bound is checked here; the page number simply grows by one on each click.
      curPos = curPos + 1;
      lstNews.Items.Clear();

      this.Cursor = Cursors.WaitCursor;

      string url = "http://www.omgili.com/rss.search?q=" + System.Web.HttpUtility.UrlEncode(txtSearch.Text) + "+order%3Anewer&p=" + curPos;
      rssReader = new XmlTextReader(url);
      rssReader.XmlResolver = null;
      rssDoc = new XmlDocument();
      try {
        rssDoc.Load(rssReader);
      } catch (Exception ex) when (ex is WebException || ex is XmlException) {
        this.Cursor = Cursors.Default;
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      } finally {
        rssReader.Close();
      }
      for (int i = 0; i < rssDoc.ChildNodes.Count; i++) {
        if (rssDoc.ChildNodes[i].Name == "rss")
          nodeRss = rssDoc.ChildNodes[i];
      }
      for (int i = 0; i < nodeRss.ChildNodes.Count; i++) {
        if (nodeRss.ChildNodes[i].Name == "channel")
          nodeChannel = nodeRss.ChildNodes[i];
      }
      for (int i = 0; i < nodeChannel.ChildNodes.Count; i++) {
        if (nodeChannel.ChildNodes[i].Name == "item") {
          nodeItem = nodeChannel.ChildNodes[i];
          rowNews = new ListViewItem();
          rowNews.Text = nodeItem["title"].InnerText;
          rowNews.ToolTipText = "Double-Click on an item to open the discussion";
          rowNews.SubItems.Add(nodeItem["link"].InnerText);
          lstNews.Items.Add(rowNews);
        }
      }
      this.Cursor = Cursors.Default;
    }

    private void btnPrev_Click(object sender, EventArgs e)
    {
      // The page number stays at 1 when it is already 1, so Prev on the first page reloads that
      // page.
      if (curPos > 1)
        curPos = curPos - 1;

      lstNews.Items.Clear();

      this.Cursor = Cursors.WaitCursor;

      string url = "http://www.omgili.com/rss.search?q=" + System.Web.HttpUtility.UrlEncode(txtSearch.Text) + "+order%3Anewer&p=" + curPos;
      rssReader = new XmlTextReader(url);
      rssReader.XmlResolver = null;
      rssDoc = new XmlDocument();
      try {
        rssDoc.Load(rssReader);
      } catch (Exception ex) when (ex is WebException || ex is XmlException) {
        this.Cursor = Cursors.Default;
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      } finally {
        rssReader.Close();
      }
      for (int i = 0; i < rssDoc.ChildNodes.Count; i++) {
        if (rssDoc.ChildNodes[i].Name == "rss")
          nodeRss = rssDoc.ChildNodes[i];
      }
      for (int i = 0; i < nodeRss.ChildNodes.Count; i++) {
        if (nodeRss.ChildNodes[i].Name == "channel")
          nodeChannel = nodeRss.ChildNodes[i];
      }
      for (int i = 0; i < nodeChannel.ChildNodes.Count; i++) {
        if (nodeChannel.ChildNodes[i].Name == "item") {
          nodeItem = nodeChannel.ChildNodes[i];
          rowNews = new ListViewItem();
          rowNews.Text = nodeItem["title"].InnerText;
          rowNews.SubItems.Add(nodeItem["link"].InnerText);
          rowNews.ToolTipText = "Double-Click on an item to open the discussion";
          lstNews.Items.Add(rowNews);
        }
      }
      this.Cursor = Cursors.Default;
    }
  }
}
