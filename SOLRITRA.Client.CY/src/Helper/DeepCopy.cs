/*
 * Builds new lists of new SpecialMake or SpecialFlavor objects whose properties are assigned from
 * the source items, so changing a copy does not change the original object. The property values
 * themselves are assigned as they are, not cloned.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using System.Collections.Generic;

namespace SOLRITRA.Client.CY.Helper
{
   public class DeepCopy
    {
        public List<SpecialMake> TempsSpecialMake(List<SpecialMake> special)
        {
            List<SpecialMake> copies = new List<SpecialMake>();
            // The source order is kept, and an empty source list gives an empty copy.
            foreach (SpecialMake temp in special)
            {
                SpecialMake copy = new SpecialMake();
               
                copy.Code = temp.Code;
                copy.CostPrice = temp.CostPrice;
                copy.Name = temp.Name;
                copy.Number = temp.Number;
                copy.Price = temp.Price;
                // Besides the five shared properties, this type-specific field is the only one
                // that differs from the flavor copy below.
                copy.SpecialType = temp.SpecialType;
                copies.Add(copy);
            }
            return copies;
        }

        public List<SpecialFlavor> TempsSpecialFlavor(List<SpecialFlavor> special)
        {
            List<SpecialFlavor> copies = new List<SpecialFlavor>();
            foreach (SpecialFlavor temp in special)
            {
                SpecialFlavor copy = new SpecialFlavor();

                copy.Code = temp.Code;
                copy.CostPrice = temp.CostPrice;
                copy.Name = temp.Name;
                copy.Number = temp.Number;
                copy.Price = temp.Price;
                // FlavorType takes the place of SpecialType in the make copy; the other five
                // properties are the same.
                copy.FlavorType = temp.FlavorType;
                copies.Add(copy);
            }
            return copies;
        }
    }
}
