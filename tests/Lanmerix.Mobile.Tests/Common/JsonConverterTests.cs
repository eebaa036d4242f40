using Lanmerix.Mobile.Common.Network;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Tests.Common;

public class JsonConverterTests
{
    class Body
    {
        public string AccountId { get; set; }
        public string Item2Name { get; set; }
        public string URLPath { get; set; }
    }

    [Fact]
    public void SnakeCaseContractResolver_splits_words_at_lower_to_upper_and_keeps_capital_runs()
    {
        var json = JsonConvert.SerializeObject(new Body { AccountId = "a", Item2Name = "b", URLPath = "c" },
            new JsonSerializerSettings { ContractResolver = new SnakeCaseContractResolver() });

        Assert.Equal("{\"account_id\":\"a\",\"item2_name\":\"b\",\"urlpath\":\"c\"}", json);
    }
}
