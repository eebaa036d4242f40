/*
 * Holds the paper-statement choice and whether to prompt for it.
 */
using System.CodeDom.Compiler;

namespace Lanmerix.Mobile.Common.Domain;

public class StatementPreferences
{
    public bool ReceivePaperStatements { get; set; }
}

public class StatementPreferencesPrompt
{
    public bool ShouldPromptForStatementPreferences { get; set; }
}
