/*
 * Plain data holder for one entry's ID, name, icon, price and diamond count; the constructor
 * zeroes every number and sets Name to string.Empty.
 */
namespace ChannelSystem
{
    public class ChannelData
    {
        public ChannelData()
        {
            ID = 0;
            Name = string.Empty;
            Icon = 0;
            Price = 0;
            DiamondNum = 0;
        }
        public int ID { get; set; }
        public string Name { get; set; }
        public int DiamondNum { get; set; }
        public int Icon { get; set; }
        public int Price { get; set; }

        /// <summary>
        /// Debug text, where the diamond count is printed under the label Diamon.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ID:{0}, Name:{1}, Icon:{2}, Price:{3}, Diamon:{4}", 
                                   ID, Name, Icon, Price, DiamondNum);
        }
    }
}
