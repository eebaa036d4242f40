using Microsoft.Maui.Controls;
using System.Linq;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class EntryFocusExtensions
    {
        /// <summary>
        /// An LanmerixEntry marked HasDefaultFocus always wins over any ExtendedEditor, whatever
        /// their order in the tree. Within each type, the first one in tree order is chosen.
        /// ILayoutController is tried before Layout, and any other view does nothing.
        /// </summary>
        public static void SetDefaultFocus(this View view)
        {
            if (view is ILayoutController controller)
            {
                var entryToFocus = controller.DescendantsOfType<LanmerixEntry>().FirstOrDefault(x => x.HasDefaultFocus);
                if (entryToFocus != null)
                {
                    entryToFocus.Focus();
                    return;
                }

                var editorToFocus = controller.DescendantsOfType<ExtendedEditor>().FirstOrDefault(x => x.HasDefaultFocus);
                editorToFocus?.Focus();
            }
            else if (view is Layout layout)
            {
                var entryToFocus = layout.DescendantsOfType<LanmerixEntry>().FirstOrDefault(x => x.HasDefaultFocus);
                if (entryToFocus != null)
                {
                    entryToFocus.Focus();
                    return;
                }

                var editorToFocus = layout.DescendantsOfType<ExtendedEditor>().FirstOrDefault(x => x.HasDefaultFocus);
                editorToFocus?.Focus();
            }
        }
    }
}
