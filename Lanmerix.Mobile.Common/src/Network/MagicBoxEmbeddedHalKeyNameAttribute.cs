namespace Lanmerix.Mobile.Common.Network;

using System;

/// <summary>
/// Custom attribute for declaring what the HAL models should use as a companionKey.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class MagicBoxEmbeddedHalKeyNameAttribute : Attribute
{
  /// <summary>The key name.</summary>
  public string KeyName { get; }

  /// <summary>Serialisation mode to be applied.</summary>
  public SerialisationModeType SerialisationMode { get; }

  /// <summary>Construct a new instance.</summary>
  /// <param name="keyName">The key name to use when we serialise.</param>
  /// <param name="serialisationMode">How we want the serialisation Mode to operate.</param>
  public MagicBoxEmbeddedHalKeyNameAttribute(string keyName, SerialisationModeType serialisationMode = SerialisationModeType.Normal)
  {
    // The key name is stored exactly as passed, with no checks.
    this.KeyName = keyName;
    this.SerialisationMode = serialisationMode;
  }

  /// <summary>Enum for Serialisation Mode, we can only do two at the moment Normal or Full Object.</summary>
  public enum SerialisationModeType
  {
    /// <summary>Basicly not interested in Input Models, only Output Models.</summary>
    Normal,

    /// <summary>Forces Input classes to be serialsed out.</summary>
    FullObject
  }
}
