/*
 * Match-kind ids; KMATCHID_NONE is 0, the default value of a byte.
 */
namespace Game{
    public class k_match
    {        
        public const byte KMATCHID_NONE = 0;
        public const byte KMATCHID_1V1 = 1;
        public const byte KMATCHID_4P = 2;
    }
}
