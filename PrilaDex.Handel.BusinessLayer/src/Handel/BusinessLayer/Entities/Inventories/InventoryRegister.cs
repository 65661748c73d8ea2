/*
 * Keeps an inventory register record whose active state is stored as bit 128 of Flag, so the other
 * bits in Flag survive toggling IsActive.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Inventories
{
    public class InventoryRegister
    {
        private const short ActiveFlag = 128;

        public int Id { get; set; }
        public short Flag { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        public bool IsActive
        {
            get
            {
                // True only when bit 128 is set, e.g. Flag 130 gives true and Flag 2 gives false.
                return (Flag & ActiveFlag) == ActiveFlag;
            }
            set
            {
                if (value)
                    Flag = (short)(Flag | ActiveFlag);
                else
                    Flag = (short)(Flag & ~ActiveFlag);
            }
        }

        /// <summary>
        /// 0-Мат.отговорници, 1-Разчини
        /// </summary>
        public int Type { get; set; }
    }

}
