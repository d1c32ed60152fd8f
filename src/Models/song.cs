/*
 * Plain settable properties for a song: an integer Id plus name, category, artist and file path
 * strings.
 */
namespace musicx.Models
{
    public partial class song
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string category { get; set; }
        public string artist { get; set; }
        public string filePath { get; set; }
    }
}
