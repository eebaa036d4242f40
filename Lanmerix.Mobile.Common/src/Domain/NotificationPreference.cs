/*
 * Two-state notification setting; Off is the default value 0.
 */
namespace Lanmerix.Mobile.Common.Domain;

public enum NotificationPreference
{
    Off,
    On
}
