using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.MockApi;

/// <summary>
/// Base of every mock API: the scenario applier gives each one the current account State and any
/// status that overrides every reply.
/// </summary>
public abstract class MockApi
{
    public ApiState State { get; set; }

    public ResultStatus? ResultStatusOverride { get; set; }
}
