/*
 * Holds an integer ID paired with a string Value.
 */
namespace WordTemplate1
{
    public class Test
    {
        public int ID { set; get; }
        public string Value { set; get; }

        public Test()
        {
        }
    }
}
