/*
 * Maps one settlement list entry from JSON, binding the keys mid, total_amount and service_count
 * to integer properties.
 */
using Newtonsoft.Json;

namespace TelneDex
{
    /// <summary>
    /// 정산 목록 아이템
    /// </summary>
    public class SettlementItem
    {
        [JsonProperty("mid")]
        public int MachineNo { get; set; }

        [JsonProperty("total_amount")]
        public int InsertedAmount { get; set; }

        [JsonProperty("service_count")]
        public int ServiceCount { get; set; }
    }
}
