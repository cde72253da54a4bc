/*
 * Holds a card number and charge amount read from JSON idx/value fields.
 */
using Newtonsoft.Json;

namespace TelneDex
{
    public class CardItem
    {
        [JsonProperty("idx")] public string CardNumber { get; set; }
        [JsonProperty("value")] public int ChargeAmount { get; set; }
    }
}
