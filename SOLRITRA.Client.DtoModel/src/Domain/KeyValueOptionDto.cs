namespace SOLRITRA.Client.DtoModel.Domain
{
    /// <summary>
    /// 键值选项
    /// </summary>
    public class KeyValueOptionDto<Tkey, TValue>
    {
        /// <summary>
        /// Leaves Key and Value at their type defaults, null for reference types and zero for
        /// numbers.
        /// </summary>
        public KeyValueOptionDto()
        {
        }

        public KeyValueOptionDto(Tkey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// 键
        /// </summary>
        public Tkey Key { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public TValue Value { get; set; }
    }
}
