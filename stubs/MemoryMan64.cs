// Stand-in for Bradaren.MemoryMan64, the calling product's memory manager, which is not to be
// had here. It allocates a segment of the given number of bytes and says whether that worked.
namespace Bradaren
{
    public class MemoryMan64
    {
        public MemoryMan64(int size)
        {
            if (size > 0)
                m_Segment = new byte[size];

            StateSegment = new SegmentState { ValidAllocate = m_Segment != null };
        }

        public SegmentState StateSegment { get; private set; }

        private readonly byte[] m_Segment;
    }

    public class SegmentState
    {
        public bool ValidAllocate { get; internal set; }
    }
}
