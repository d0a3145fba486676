using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

    private T Find<T>(string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }

    private string[] Titles()
    {
      return Find<ListView>("lstNews").Items.Cast<ListViewItem>().Select(row => row.Text).ToArray();
    }

    private void Search(string words)
    {
      Find<TextBox>("txtUrl").Text = words;
      Find<Button>("btnRead").PerformClick();
    }

    private void Select(string title)
    {
      Find<ListView>("lstNews").Items.Cast<ListViewItem>().Single(row => row.Text == title).Selected = true;
    }

    [Fact]
    public void StartShowsTheMainWindowAsDesigned()
    {
      Assert.True(form.Visible);
      Assert.Equal("Forums Watcher - Search Engine", form.Text);
      Assert.Equal("Search For:", Find<Label>("label1").Text);
      Assert.True(Find<TextBox>("txtUrl").Visible);
      Assert.Equal("Search", Find<Button>("btnRead").Text);
      Assert.Equal("Prev", Find<Button>("button2").Text);
      Assert.Equal("Next", Find<Button>("button1").Text);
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
      Find<Button>("button1").PerformClick();
      Assert.Equal(new[] { "Printer driver for a label printer", "Colour printer prints grey" }, Titles());
      Find<Button>("button2").PerformClick();
      Assert.Equal(PageOne, Titles());
      Find<Button>("button2").PerformClick();
      Assert.Equal(PageOne, Titles());
    }

    [Fact]
    public void SelectingARowShowsItsDescriptionAsOneLine()
    {
      Search("printer driver");
      Select("Network printer setup");
      Assert.Equal("Step by step:1. add the driver2. add the queue", Find<RichTextBox>("txtContent").Text);
    }

    // Mono runs the URL that Process.Start is given as a program path when one is there, so a
    // stand-in browser at <working directory>/<URL> notes each launch in a file beside it. Any other
    // URL fails to start and throws.
    private string OpenDiscussion(string title, string expectedUrl)
    {
      string browser = Path.Combine(Environment.CurrentDirectory, expectedUrl.Replace("http://", "http:/"));
      string log = browser + ".log";
      Directory.CreateDirectory(Path.GetDirectoryName(browser));
      File.Delete(log);
      File.WriteAllText(browser, "#!/bin/sh\necho launched >> \"$0.log\"\n");
      Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
      Search("printer driver");
      Select(title);
      typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<ListView>("lstNews"), new object[] { EventArgs.Empty });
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
  }
}
