/*
 * Lists the deployment stages a gateway can run in.
 */
namespace WeldeNex.Models
{
    public enum GatewayEnvironment
    {
        DevTest,
        Qa,
        Uat,
        Production
    }
}
