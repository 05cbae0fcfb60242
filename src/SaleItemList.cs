/*
 * Holds three separate lists of ids, prices and quantities; nothing here keeps their lengths
 * equal, so callers must add to all three together for index i to describe one item.
 */
using System.Collections.Generic;

namespace ExcelPlus
{
    public class SaleItemList
    {
        List<int> id = new List<int>();
        public List<int> Id
        {
            get { return id; }
            set { id = value; }
        }
        List<double> price = new List<double>();
        public List<double> Price
        {
            get { return price; }
            set { price = value; }
        }
        List<double> quantity = new List<double>();
        public List<double> Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
    }
}
