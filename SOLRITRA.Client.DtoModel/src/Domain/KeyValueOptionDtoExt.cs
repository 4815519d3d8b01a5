/*
 * Extends the key/value option with a third, separately typed Remark; checkout requests use it
 * with a decimal remark.
 */
namespace SOLRITRA.Client.DtoModel.Domain
{
    public class KeyValueOptionDtoExt<Tkey, TValue, TRemark> : KeyValueOptionDto<Tkey, TValue>
    {
        /// <summary>
        /// 备注
        /// </summary>
        public TRemark Remark { get; set; }
    }
}
