/*
 * Sign-in panel contract: the username and signed-in flag, the texts shown for each state, and the
 * commands to sign in and out.
 */
using WPFCommonViewModel.Command;

namespace OutputCommon.UI
{
    interface ISignInViewModel
    {
        string SignedInAsText { get; set; }

        string NotSignedInText { get; set; }

        string Username { get; set; }

        bool IsSignedIn { get; set; }

        RelayCommand SignInCommand { get; }

        RelayCommand SignOutCommand { get; }

        string SignInButtonText { get; set; }

        string SignOutButtonText { get; set; }
    }
}
