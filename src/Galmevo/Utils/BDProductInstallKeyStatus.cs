/*
 * Lists the four states a product install key can report.
 */
using Galmevo.BlastersDesktop.BMSDesktop;

namespace Galmevo.Utils
{
    public enum BDProductInstallKeyStatus { Activated, Inactive, Expired, Revoked };
}
