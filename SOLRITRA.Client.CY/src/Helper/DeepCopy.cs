using SOLRITRA.Client.DtoModel.ViewModel;
using System.Collections.Generic;

namespace SOLRITRA.Client.CY.Helper
{
   public class DeepCopy
    {
        /// <summary>
        /// Makes new SpecialMake objects field by field, so editing the copies leaves the originals
        /// unchanged. Fields not listed here are not copied. A null list throws.
        /// </summary>
        public List<SpecialMake> TempsSpecialMake(List<SpecialMake> special)
        {
            List<SpecialMake> lists = new List<SpecialMake>();
            foreach (SpecialMake temp in special)
            {
                SpecialMake list = new SpecialMake();
               
                list.Code = temp.Code;
                list.CostPrice = temp.CostPrice;
                list.Name = temp.Name;
                list.Number = temp.Number;
                list.Price = temp.Price;
                list.SpecialType = temp.SpecialType;
                lists.Add(list);
            }
            return lists;
        }

        /// <summary>
        /// Works the same way for flavours; FlavorType stands in for SpecialType.
        /// </summary>
        public List<SpecialFlavor> TempsSpecialFlavor(List<SpecialFlavor> special)
        {
            List<SpecialFlavor> lists = new List<SpecialFlavor>();
            foreach (SpecialFlavor temp in special)
            {
                SpecialFlavor list = new SpecialFlavor();

                list.Code = temp.Code;
                list.CostPrice = temp.CostPrice;
                list.Name = temp.Name;
                list.Number = temp.Number;
                list.Price = temp.Price;
                list.FlavorType = temp.FlavorType;
                lists.Add(list);
            }
            return lists;
        }
    }
}
