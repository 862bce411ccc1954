using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls.CNSControls
{
    /// <summary>
    /// One row of the major class lookup: the class number (its value) and the class name shown.
    /// </summary>
    public class MajorClassEntry
    {
        public int ClassNo { get; set; }
        public string ClassName { get; set; }

        public MajorClassEntry()
        {
        }

        public MajorClassEntry(ClassDef major)
        {
            ClassNo = major.ClassNo;
            ClassName = major.ClassName;
        }
    }
}
