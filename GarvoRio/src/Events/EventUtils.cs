/*
 * Moves one event to another list position, then sets every EventID to its new index, so IDs
 * always match list order and grid rows.
 */
using System.Collections.Generic;

namespace Events
{
    public class EventUtils
    {
        public static void MoveTriggerEvent(List<SmTriggerAndEvent> eventsList, int fromIndex, int toIndex)
        {
            if(fromIndex == toIndex)return;
            var item = eventsList[fromIndex];
            eventsList.RemoveAt(fromIndex);
            eventsList.Insert(toIndex, item);

            for (int i = 0; i < eventsList.Count; i++)
            {
                eventsList[i].EventID = (ushort) i;
            }
        }
    }
}
