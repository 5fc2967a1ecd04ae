/*
 * Links one English word to one Tigrinya word, carrying each side as both an id and an object.
 */
namespace TigrinyaDictionary.Models
{
    public class EngTigRelation
    {
        public int engId { get; set; }
        public EngWord englishWords { get; set; }
        public int tigId { get; set; }
        public TigWordRelation tigrignaWords { get; set; }
    }

}
