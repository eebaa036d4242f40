using System;

namespace Lanmerix.Mobile.Common
{
    public static class CursorHelper
    {
        /// <summary>
        /// Used with number formatters on text input.
        /// </summary>
        /// <returns>The new cursor position.</returns>
        /// <param name="oldText">The original text before it was formatted.</param>
        /// <param name="newText">The new text after formatting.</param>
        /// <param name="oldCursor">The original cursor position.</param>
        public static int CalculateNewCursorPosition(string oldText, string newText, int oldCursor)
        {
            //if no formatting is applied return original cursor position
            if (oldText.Length == newText.Length)
            {
                return oldCursor;
            }

            //if the cursor is at the end, set it after the last number in the newText
            if (oldCursor == oldText.Length)
            {
                return newText.Length;
            }

            //placing a space before the cursor will shift its position forward
            int oldCursorSpaceCount = CountSpacesUpToEndBlock(oldText, oldText.Length - oldCursor);

            //placing a space before the cursor in the newText will shift its position forward
            int newCursorSpaceCount = CountSpacesUpToEndBlock(newText, oldText.Length - oldCursor);

            // Example: "1234 5" cursor at 2 becomes "12345" gives 2 - 0 + 0 = 2; "12345" cursor at
            // 4 becomes "1234 5" gives 4 - 0 + 0 = 4.
            return oldCursor - oldCursorSpaceCount + newCursorSpaceCount;
        }

        /// <summary>
        /// Counts the number of spaces present in text from the start until the end block from index given.
        /// </summary>
        /// <param name="text">Text to search in</param>
        /// <param name="blockLength"> Length of segment from end to stop at</param>
        /// <returns>Number of spaces present in text up to a block size.</returns>
        public static int CountSpacesUpToEndBlock(string text, int blockLength)
        {
            // A block longer than the text, or empty text, counts no spaces.
            if (String.IsNullOrEmpty(text) || blockLength > text.Length)
            {
                return 0;
            }

            int count = 0;

            for (int i = 0; i < text.Length - blockLength; i++)
            {
                if (text[i] == ' ')
                {
                    count++;
                }
            }
            return count;
        }
    }
}
