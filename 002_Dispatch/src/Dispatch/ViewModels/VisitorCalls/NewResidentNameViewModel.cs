/*
 * A dialog that asks for a new resident name. It closes with true only when the name has at least
 * three characters; CloseWindow closes it with false.
 */
using Caliburn.Micro;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class NewResidentNameViewModel : Screen
    {
        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;

                NotifyOfPropertyChange(() => Name);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync(false);
        }

        public async Task Save()
        {
            // A null name, or one such as "Al" that is shorter than three characters, keeps the
            // dialog open with no message. Spaces count as characters.
            if (Name is null || Name.Length < 3)
            {
                return;
            }
            await TryCloseAsync(true);
        }
    }
}
