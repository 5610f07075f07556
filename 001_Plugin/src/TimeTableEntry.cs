/*
 * Holds one timed entry made of a begin time, an end time and a body string, and orders and
 * matches entries by begin time alone, so sorting puts them in start order.
 */
using System;

namespace Plugin
{
    [Serializable]
    public class TimeTableEntry : IComparable<TimeTableEntry>
    {
        //默认构造器
        public TimeTableEntry()
        {
            begin = 0;
            end = 0;
            body = "";
        }

        /// <summary>
        /// 比较两者的大小
        /// </summary>
        /// <param name="obj">和本对象比较的对象</param>
        /// <returns>0则表示相等，1表主对象大，-1表示主对象小</returns>
        public int CompareTo(TimeTableEntry obj)
        {
            // Only begin is compared, so entries with equal begin but different end or body return
            // 0.
            if (this.begin == obj.begin)
            {
                return 0;
            }
            if (this.begin > obj.begin)
            {
                return 1;
            }
            else return -1;
        }

        /// <summary>
        /// Agrees with CompareTo returning 0.
        /// </summary>
        public bool Equals(TimeTableEntry obj)
        {
            if (this.begin == obj.begin)
            {
                return true;
            }
            else return false;
        }


        public TimeTableEntry(float begin, float end, string body)
        {
            this.begin = begin;
            this.end = end;
            this.body = body;
        }

        public float begin;
        public float end;
        public string body;
    }
}
