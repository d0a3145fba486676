/*
 * Holds one shared settings object, created by the static initializer and returned through
 * Default.
 */
namespace RSS_Reader.Properties
{
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
  {
    private static Settings defaultInstance = new Settings();
    public Settings()
    {
    }
    public static Settings Default {
      get {
        return defaultInstance;
      }
    }
  }
}
