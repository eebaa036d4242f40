/*
 * Base for pages that show a bundled web resource. Subclasses supply the file name and title, and
 * the base URL comes from the platform. Changes to Section and SectionsToHide notify bound views.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public abstract class LocalWebViewModel : PageViewModelBase
{
	private readonly IPlatformService platform;
	private string section;
	private List<string> sectionsToHide = new();

	public LocalWebViewModel(IPlatformService platform, IMessengerHub messenger) : base(messenger)
	{
		this.platform = platform;
		// Loading is turned off from the start for this local content.
		this.IsLoading = false;
		this.BaseUrl = platform.ResourceBaseUrl;
	}

	public string BaseUrl { get; }

	public string Section
	{
		get => section;
		set => SetProperty(ref section, value);
	}

	public List<string> SectionsToHide
	{
		get => sectionsToHide;
		set => SetProperty(ref sectionsToHide, value);
	}

	public void DialNumber(string number)
	{
		this.platform.OpenTelephoneNumber(number);
	}

	/// <summary>
	/// Does nothing unless a subclass overrides it; the same holds for OpenedAppLink.
	/// </summary>
	public virtual void OpenedExternalLink(string url)
	{
	}
	
	public virtual void OpenedAppLink(string url)
	{
	}

	public abstract string ResourceFilename { get; }

	public abstract string Title { get; }
}
