/*
 * Pairs an item ID with a count, as used by reward arrays passed to ItemDB.AddItem2WareHouse.
 */
namespace SydaTia.Game
{
    public class IDCounter
    {
        public int id;
        public int count;
        public IDCounter(int id, int count)
        {
            this.id = id;
            this.count = count;
        }
    }
}
