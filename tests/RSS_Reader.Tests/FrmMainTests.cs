/*
 * Drives the main window through its own controls and checks what it lists, shows and launches.
 * xUnit builds a new instance for each test, so each test gets a fresh window, shown in the
 * constructor and closed in Dispose. Each button press and double-click goes through
 * MessageBoxesShownBy, which closes every other open form on a timer and returns how many it
 * closed, so a test can assert how many failures the window reported. Parallel runs are off for
 * the assembly, because tests swap WebRequest.DefaultWebProxy and write files under the working
 * directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RSS_Reader.Tests
{
  // Runs the main window under Xvfb against the search-service stand-in in stubs/omgili, which
  // tests/run starts and points http_proxy at.
  public class FrmMainTests : IDisposable
  {
    /// <summary>
    /// The first page for "printer driver", newest first; the service pages by five, so the sixth
    /// and seventh matches appear only after Next.
    /// </summary>
    private static readonly string[] PageOne = {
      "Printer driver crashes after update",
      "Which driver for an old laser printer?",
      "Printer not found",
      "Generic printer driver prints garbage",
      "Network printer setup"
    };
    private readonly frmMain form = new frmMain();

    public FrmMainTests()
    {
      form.Show();
    }

    public void Dispose()
    {
      form.Close();
    }

    /// <summary>
    /// Controls.Find with true searches nested containers, and Single throws unless exactly one
    /// control has that name.
    /// </summary>
    private T Find<T>(string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }

    private string[] Titles()
    {
      return Find<ListView>("lstNews").Items.Cast<ListViewItem>().Select(row => row.Text).ToArray();
    }

    // Runs the click while a timer closes each message box it shows, and counts the boxes.
    private int MessageBoxesShownBy(Action click)
    {
      int shown = 0;
      using (var timer = new System.Windows.Forms.Timer { Interval = 100 }) {
        timer.Tick += (sender, e) => {
          // ToArray copies the open forms before any is closed, since closing one changes
          // Application.OpenForms.
          foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open != form).ToArray()) {
            box.Close();
            shown++;
          }
        };
        timer.Start();
        // A modal message box pumps messages on this thread, which lets the timer tick and close
        // it; boxes still open when the click returns are not counted.
        click();
      }
      return shown;
    }

    private int Click(string button)
    {
      return MessageBoxesShownBy(Find<Button>(button).PerformClick);
    }

    private int Search(string words)
    {
      Find<TextBox>("txtSearch").Text = words;
      return Click("btnRead");
    }

    private void Select(string title)
    {
      Find<ListView>("lstNews").Items.Cast<ListViewItem>().Single(row => row.Text == title).Selected = true;
    }

    private int DoubleClick()
    {
      // OnDoubleClick is protected, so reflection raises the list's DoubleClick as a user would,
      // against whichever row is selected.
      return MessageBoxesShownBy(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<ListView>("lstNews"), new object[] { EventArgs.Empty }));
    }

    [Fact]
    public void StartShowsTheMainWindowAsDesigned()
    {
      Assert.True(form.Visible);
      Assert.Equal("Forums Watcher - Search Engine", form.Text);
      Assert.Equal("Search For:", Find<Label>("lblSearch").Text);
      Assert.True(Find<TextBox>("txtSearch").Visible);
      Assert.Equal("Search", Find<Button>("btnRead").Text);
      Assert.Equal("Prev", Find<Button>("btnPrev").Text);
      Assert.Equal("Next", Find<Button>("btnNext").Text);
      Assert.Equal(new[] { "Title", "Link" }, Find<ListView>("lstNews").Columns.Cast<ColumnHeader>().Select(column => column.Text));
      Assert.True(Find<RichTextBox>("txtContent").Visible);
    }

    [Fact]
    public void SearchListsPageOneOfTheMatchesNewestFirst()
    {
      Search("printer driver");
      Assert.Equal(PageOne, Titles());
      Assert.Equal("http://www.omgili.com/r/101", Find<ListView>("lstNews").Items[0].SubItems[1].Text);
    }

    [Fact]
    public void NextAndPrevPageThroughTheResultsAndPrevStopsAtPageOne()
    {
      Search("printer driver");
      Click("btnNext");
      Assert.Equal(new[] { "Printer driver for a label printer", "Colour printer prints grey" }, Titles());
      Click("btnPrev");
      Assert.Equal(PageOne, Titles());
      Click("btnPrev");
      Assert.Equal(PageOne, Titles());
    }

    [Fact]
    public void SelectingARowShowsItsDescriptionAsOneLine()
    {
      Search("printer driver");
      Select("Network printer setup");
      Assert.Equal("Step by step:1. add the driver2. add the queue", Find<RichTextBox>("txtContent").Text);
    }

    // With the network down, Search, Next, Prev and opening a discussion each show the failure and
    // leave the normal cursor.
    [Fact]
    public void ANetworkFailureIsShownAndTheWindowStaysInUse()
    {
      Search("printer driver");
      Select("Printer not found");
      IWebProxy proxy = WebRequest.DefaultWebProxy;
      // Sends every request to port 1 on loopback, where no service from these tests listens, so
      // each request fails.
      WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
      try {
        Assert.Equal(1, DoubleClick());
        Assert.Equal(1, Search("printer driver"));
        Assert.Equal(1, Click("btnNext"));
        Assert.Equal(1, Click("btnPrev"));
      } finally {
        // Restored in finally so a failed assertion does not cut later tests off from the search
        // service.
        WebRequest.DefaultWebProxy = proxy;
      }
      Assert.Equal(Cursors.Default, form.Cursor);
      Assert.Empty(Titles());
    }

    // Mono runs the URL that Process.Start is given as a program path when one is there, so a
    // stand-in browser at <working directory>/<URL> notes each launch in a file beside it. Any other
    // URL fails to start, and the window shows the failure.
    private string OpenDiscussion(string title, string expectedUrl)
    {
      string browser = Path.Combine(Environment.CurrentDirectory, expectedUrl.Replace("http://", "http:/"));
      string log = browser + ".log";
      Directory.CreateDirectory(Path.GetDirectoryName(browser));
      // Deleting the old log keeps a launch from an earlier test from counting as this one.
      File.Delete(log);
      // The script appends a line to its own path plus ".log", so "launched\n" means exactly one
      // launch.
      File.WriteAllText(browser, "#!/bin/sh\necho launched >> \"$0.log\"\n");
      Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
      Search("printer driver");
      Select(title);
      DoubleClick();
      // The launched process runs on its own, so this polls for up to 20 × 100 ms, that is two
      // seconds, and returns "" if nothing ran.
      for (int i = 0; i < 20 && !File.Exists(log); i++)
        Thread.Sleep(100);
      return File.Exists(log) ? File.ReadAllText(log) : "";
    }

    [Fact]
    public void DoubleClickOpensTheThreadNamedOnASearchSitePage()
    {
      Assert.Equal("launched\n", OpenDiscussion("Printer driver crashes after update",
        "http://www.forumsite.example/open_forum.asp?link=http%3a%2f%2fforum.linuxhelp.example%2ft%2f4411&subject=Printer+driver+crashes+after+update"));
    }

    [Fact]
    public void DoubleClickOpensTheThreadInAForumPagesTitleLine()
    {
      Assert.Equal("launched\n", OpenDiscussion("Which driver for an old laser printer?",
        "http://www.forumsite.example/open_forum.asp?link=http%3a%2f%2fboards.officetalk.example%2fprint%2f88&subject=Which+driver+for+an+old+laser+printer%3f"));
    }

    [Fact]
    public void DoubleClickOpensNothingForAThreadBackOnTheSearchSite()
    {
      Assert.Equal("", OpenDiscussion("Printer not found",
        "http://www.forumsite.example/open_forum.asp?link=http%3a%2f%2fwww.omgili.com%2fthread%2f77&subject=Printer+not+found"));
    }

    [Fact]
    public void DoubleClickShowsABrowserThatFailsToStart()
    {
      // No launcher file is written for these rows' URLs, so each start fails and exactly one box
      // is expected for each.
      Search("printer driver");
      Select("Network printer setup");
      Assert.Equal(1, DoubleClick());
      Select("Generic printer driver prints garbage");
      Assert.Equal(1, DoubleClick());
    }
  }
}
