/*
 * Pairs a session index with a scan index, stored in each scan row's Tag.
 */
namespace IxviMex {
    class ScanRowInformation
    {
        public ScanRowInformation(int pSession, int pScan)
        {
            mSession = pSession;
            mScan = pScan;
        }
        public int mSession;
        public int mScan;
    }
}
