namespace Tools
{
    /// <summary>
    /// IP详细信息（ResultMsg.retData）
    /// </summary>
    public class RetData
    {
        /// <summary>
        /// IpDetail copies these five values out under the same key names.
        /// </summary>
        public string country { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string district { get; set; }
        public string carrier { get; set; }
    }
}
