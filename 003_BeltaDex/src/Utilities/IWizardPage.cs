/*
 * Contract for a wizard page whose exit action returns an integer result.
 */
namespace BeltaDex.Utilities
{
    internal interface IWizardPage
    {
        int OnExitAction();
    }

}
