using System;

namespace TVAMS.Context
{
    public static class TVAMSContext
    {
        public static DateTime GetNow()
        {
            // This is the single clock for audit timestamps; it returns local time.
            return DateTime.Now;
        }
    }
}
