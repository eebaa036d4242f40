namespace Lanmerix.Mobile.Common;

/// <summary>
/// This app's build constants: the embedded Constants.json plus the client id sent with every
/// request to the Lanmerix, security and push servers.
/// </summary>
public class LanmerixBuildConstants : BuildConstantsData
{
    public override string ClientId => "lanmerix-mobile";
}

public class LanmerixBuildDataJson : BuildDataJson<LanmerixBuildConstants>
{
}
