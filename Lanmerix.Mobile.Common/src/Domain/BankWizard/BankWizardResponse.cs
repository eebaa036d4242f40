/*
 * JSON shape of an account validation response: direct debit and cash advance flags, plus remarks
 * that each carry a description, a type and a numeric code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.BankWizard;

public class BankWizardResponse
{
    [JsonProperty("can_directdebit")]
    public bool CanDirectdebit { get; set; }

    [JsonProperty("can_cashadvance")]
    public bool CanCashadvance { get; set; }

    [JsonProperty("remarks")]
    public List<Remark> Remarks { get; set; }

    /// <summary>
    /// remarks_count is read separately from the remarks list, so the two values can differ.
    /// </summary>
    [JsonProperty("remarks_count")]
    public int RemarksCount { get; set; }
}

public class Remark
{
    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("remarkType")]
    public string RemarkType { get; set; }

    [JsonProperty("code")]
    public int Code { get; set; }

}
