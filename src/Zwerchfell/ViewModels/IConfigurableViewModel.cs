/*
 * View model contract exposing a list of option pages, its own option page and an Activate method.
 */
using System.Collections.Generic;

namespace Zwerchfell.ViewModels
{

    public interface IConfigurableViewModel
    {
        IList<OptionPageViewModel> OptionPages { get; }

        OptionPageViewModel OwnOptionPage { get; }

        void Activate();
    }

}
