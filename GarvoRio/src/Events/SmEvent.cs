/*
 * Value type holding source and destination registers, source data and an operator string.
 */
namespace Events {
    public struct SmEvent {
        public int SrcReg;
        public int DstReg;
        public int SrcData; // Not always used.
        public string Oper;
    }
}
