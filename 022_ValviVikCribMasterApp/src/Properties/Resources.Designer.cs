namespace ValviVik.CribMaster.App.Properties {
    public partial class Resources {
    }
}
