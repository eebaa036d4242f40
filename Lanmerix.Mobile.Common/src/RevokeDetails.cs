/*
 * Holds an error code, description, operation id and per-field validation messages for the user id
 * and device fingerprint, tagged with the key "revokeuser" and the FullObject serialisation mode.
 */
using Lanmerix.Mobile.Common.Network;

[MagicBoxEmbeddedHalKeyName("revokeuser",
MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.FullObject)]
public class RevokeDetails
{
    public string error { get; set; }

    public string error_description { get; set; }

    public string operation_id { get; set; }

    public ValidationErrors validation_errors { get; set; }

    public class ValidationErrors
    {
        public List<UserId> UserId { get; set; }

        public List<DeviceFingerprint> DeviceFingerprint { get; set; }
    }

    public class UserId
    {
        public string message { get; set; }
    }

    public class DeviceFingerprint
    {
        public string message { get; set; }
    }
}
