/*
 * Starts the application by enabling visual styles and then running the main form's message loop.
 */
namespace RSS_Reader
{
  internal static class Program
  {
    [global::System.STAThread()]
    private static void Main()
    {
      global::System.Windows.Forms.Application.EnableVisualStyles();
      global::System.Windows.Forms.Application.Run(new frmMain());
    }
  }
}
