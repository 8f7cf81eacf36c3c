/*
 * Value type holding a register, a data value, and filter, operator and trigger type strings.
 */
namespace Events {
    public struct SmTrigger {
        public int Reg;
        public int Data;
        public string Filter;
        public string Oper;
        public string TriggerType;
    }
}
