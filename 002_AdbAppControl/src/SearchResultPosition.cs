/*
 * Marks a found match by its start index and length.
 */
namespace AdbAppControl
{
    public struct SearchResultPosition
    {
        public int CharIndex {get; set;}
        public int Length { get; set; }
    }
}
