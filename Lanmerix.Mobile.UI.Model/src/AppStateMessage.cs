/*
 * Message carrying the app state (unknown, background or foreground); instances are only created
 * through ForState.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public class AppStateMessage
    {
        protected AppStateMessage()
			{	
			}

			public enum AppState
			{
				Unknown,
				Background,
				Foreground
			};

			public AppState State { get; private set; }

			public static AppStateMessage ForState(AppState state)
			{
				return new AppStateMessage() { State = state };
			}
    }
}
