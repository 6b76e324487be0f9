/*
 * A protocol buffer holder for shooter requests with no messages or nested types, a null
 * descriptor and an empty extension registration.
 */
namespace com.veltevia.gameserver.shooter.Proto {
  public static class ShooterRequest {
    #region Static variables
    internal static readonly object Descriptor = null;

    public static void RegisterAllExtensions(Google.ProtocolBuffers.ExtensionRegistry registry) {
    }
    #endregion
    #region Nested types
    #endregion
  }
  #region Messages
  #region Messages: Data objects
  #endregion
  #endregion

}
