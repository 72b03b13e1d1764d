/*
 * Empty common base that passes the INPC members, including OnPropertyChanged, to every view
 * model.
 */
using Zenravo.HydroMaster.WPF;
using System.Windows;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class ViewModelBase : INPC
    {
    }
}
