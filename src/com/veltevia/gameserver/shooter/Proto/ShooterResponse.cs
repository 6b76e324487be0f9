/*
 * The response counterpart: no messages or nested types, a null descriptor, and extension
 * registration that does nothing.
 */
namespace com.veltevia.gameserver.shooter.Proto {
  public static class ShooterResponse {
    #region Static variables
    internal static readonly object Descriptor = null;

    public static void RegisterAllExtensions(Google.ProtocolBuffers.ExtensionRegistry registry) {
    }
    #endregion
    #region Nested types
    #endregion
  }
  #region Messages
  #endregion

}
