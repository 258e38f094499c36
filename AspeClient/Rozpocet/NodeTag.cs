/*
 * Value pairing an integer code with a node type, equal only when both fields match.
 */
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
    public struct NodeTag
    {
        public int kod;
        public TYP_UZLU typ;

        public NodeTag(int kod, TYP_UZLU typ)
        {
            this.kod = kod;
            this.typ = typ;
        }

        public override bool Equals(object obj)
        {
            // The type check guards the unboxing cast, so null or any other type gives false.
            return obj is NodeTag && (NodeTag) obj == this;
        }

        public override int GetHashCode()
        {
            // Distinct tags can collide, e.g. kod 3 with type 1 and kod 2 with type 0 both hash to
            // 2.
            return kod ^ (int)typ;
        }

        public static bool operator ==(NodeTag a, NodeTag b)
        {
            return a.kod == b.kod && a.typ == b.typ;
        }

        public static bool operator !=(NodeTag a, NodeTag b)
        {
            return !(a == b);
        }
    }
}
