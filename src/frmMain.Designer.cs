namespace RSS_Reader
{
  public partial class frmMain : global::System.Windows.Forms.Form
  {
    //Form overrides dispose to clean up the component list.
    [global::System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [global::System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.txtSearch = new global::System.Windows.Forms.TextBox();
      this.lblSearch = new global::System.Windows.Forms.Label();
      this.btnRead = new global::System.Windows.Forms.Button();
      this.lstNews = new global::System.Windows.Forms.ListView();
      this.colTitle = new global::System.Windows.Forms.ColumnHeader();
      this.colLink = new global::System.Windows.Forms.ColumnHeader();
      this.txtContent = new global::System.Windows.Forms.RichTextBox();
      this.pnlInput = new global::System.Windows.Forms.Panel();
      this.btnPrev = new global::System.Windows.Forms.Button();
      this.btnNext = new global::System.Windows.Forms.Button();
      this.skinEngine1 = new global::Sunisoft.IrisSkin.SkinEngine(this);
      this.pnlInput.SuspendLayout();
      this.SuspendLayout();
      //
      //txtSearch
      //
      this.txtSearch.Location = new global::System.Drawing.Point(73, 12);
      this.txtSearch.Name = "txtSearch";
      this.txtSearch.Size = new global::System.Drawing.Size(422, 20);
      this.txtSearch.TabIndex = 0;
      //
      //lblSearch
      //
      this.lblSearch.AutoSize = true;
      this.lblSearch.Location = new global::System.Drawing.Point(5, 14);
      this.lblSearch.Name = "lblSearch";
      this.lblSearch.Size = new global::System.Drawing.Size(62, 13);
      this.lblSearch.TabIndex = 1;
      this.lblSearch.Text = "Search For:";
      //
      //btnRead
      //
      this.btnRead.Image = (global::System.Drawing.Image)resources.GetObject("btnRead.Image");
      this.btnRead.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      this.btnRead.Location = new global::System.Drawing.Point(501, 8);
      this.btnRead.Name = "btnRead";
      this.btnRead.Size = new global::System.Drawing.Size(77, 30);
      this.btnRead.TabIndex = 2;
      this.btnRead.Text = "Search";
      this.btnRead.Click += new global::System.EventHandler(this.btnRead_Click);
      //
      //lstNews
      //
      this.lstNews.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
        this.colTitle,
        this.colLink
      });
      this.lstNews.Dock = global::System.Windows.Forms.DockStyle.Top;
      this.lstNews.FullRowSelect = true;
      this.lstNews.Location = new global::System.Drawing.Point(0, 74);
      this.lstNews.MultiSelect = false;
      this.lstNews.Name = "lstNews";
      this.lstNews.Scrollable = true;
      this.lstNews.ShowItemToolTips = true;
      this.lstNews.Size = new global::System.Drawing.Size(590, 209);
      this.lstNews.TabIndex = 3;
      this.lstNews.UseCompatibleStateImageBehavior = false;
      this.lstNews.View = global::System.Windows.Forms.View.Details;
      this.lstNews.DoubleClick += new global::System.EventHandler(this.lstNews_DoubleClick);
      this.lstNews.SelectedIndexChanged += new global::System.EventHandler(this.lstNews_SelectedIndexChanged);
      //
      //colTitle
      //
      this.colTitle.Text = "Title";
      this.colTitle.Width = 800;
      //
      //colLink
      //
      this.colLink.Text = "Link";
      this.colLink.Width = 378;
      //
      //txtContent
      //
      this.txtContent.Dock = global::System.Windows.Forms.DockStyle.Fill;
      this.txtContent.Location = new global::System.Drawing.Point(0, 283);
      this.txtContent.Name = "txtContent";
      this.txtContent.Size = new global::System.Drawing.Size(590, 196);
      this.txtContent.TabIndex = 4;
      this.txtContent.Text = "";
      //
      //pnlInput
      //
      this.pnlInput.Controls.Add(this.btnPrev);
      this.pnlInput.Controls.Add(this.btnNext);
      this.pnlInput.Controls.Add(this.txtSearch);
      this.pnlInput.Controls.Add(this.lblSearch);
      this.pnlInput.Controls.Add(this.btnRead);
      this.pnlInput.Dock = global::System.Windows.Forms.DockStyle.Top;
      this.pnlInput.Location = new global::System.Drawing.Point(0, 0);
      this.pnlInput.Name = "pnlInput";
      this.pnlInput.Size = new global::System.Drawing.Size(590, 74);
      this.pnlInput.TabIndex = 5;
      //
      //btnPrev
      //
      this.btnPrev.Image = (global::System.Drawing.Image)resources.GetObject("btnPrev.Image");
      this.btnPrev.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      this.btnPrev.Location = new global::System.Drawing.Point(73, 45);
      this.btnPrev.Name = "btnPrev";
      this.btnPrev.Size = new global::System.Drawing.Size(54, 23);
      this.btnPrev.TabIndex = 4;
      this.btnPrev.Text = "Prev";
      this.btnPrev.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
      this.btnPrev.Click += new global::System.EventHandler(this.btnPrev_Click);
      //
      //btnNext
      //
      this.btnNext.Image = (global::System.Drawing.Image)resources.GetObject("btnNext.Image");
      this.btnNext.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
      this.btnNext.Location = new global::System.Drawing.Point(142, 45);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new global::System.Drawing.Size(53, 23);
      this.btnNext.TabIndex = 3;
      this.btnNext.Text = "Next";
      this.btnNext.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      this.btnNext.Click += new global::System.EventHandler(this.btnNext_Click);
      //
      //skinEngine1
      //
      this.skinEngine1.SerialNumber = "YOUR_IRISSKIN_SERIAL_NUMBER";
      this.skinEngine1.SkinFile = null;
      this.skinEngine1.SkinStreamMain = (global::System.IO.Stream)resources.GetObject("skinEngine1.SkinStreamMain");
      //
      //frmMain
      //
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new global::System.Drawing.Size(590, 479);
      this.Controls.Add(this.txtContent);
      this.Controls.Add(this.lstNews);
      this.Controls.Add(this.pnlInput);
      this.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
      this.Name = "frmMain";
      this.Text = "Forums Watcher - Search Engine";
      this.pnlInput.ResumeLayout(false);
      this.pnlInput.PerformLayout();
      this.ResumeLayout(false);
    }
    private global::System.ComponentModel.IContainer components;
    private global::System.Windows.Forms.TextBox txtSearch;
    private global::System.Windows.Forms.Label lblSearch;
    private global::System.Windows.Forms.Button btnRead;
    private global::System.Windows.Forms.ListView lstNews;
    private global::System.Windows.Forms.RichTextBox txtContent;
    private global::System.Windows.Forms.Panel pnlInput;
    private global::System.Windows.Forms.ColumnHeader colTitle;
    private global::System.Windows.Forms.ColumnHeader colLink;
    private global::System.Windows.Forms.Button btnPrev;
    private global::System.Windows.Forms.Button btnNext;
    private global::Sunisoft.IrisSkin.SkinEngine skinEngine1;
  }
}
