/*
 * Plain mutable pair of an address and a count, both ints that start at zero.
 */
namespace PassiveControllerEntities
{
    public class ItemCounter
    {
        public int Address { get; set; }

        public int Count { get; set; }
    }
}
