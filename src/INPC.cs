/*
 * Base class whose OnPropertyChanged raises PropertyChanged, defaulting the property name to the
 * calling member's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

public class INPC : INotifyPropertyChanged {
    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged([CallerMemberName] string prop = "") {
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop));
    }
}
