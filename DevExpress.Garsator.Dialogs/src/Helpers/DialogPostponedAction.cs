using System;
namespace DevExpress.Garsator.Dialogs.Helpers {
    /// <summary>
    /// Stores the latest parameter and runs the action at most once per Postpone; repeated Postpone
    /// calls keep only the last parameter.
    /// </summary>
    public class DialogPostponedAction<T> {
        readonly Action<T> action;
        T parameter;
        bool postponed;
        public DialogPostponedAction(Action<T> action) {
            this.action = action;
            this.postponed = false;
        }
        public void Postpone(T parameter) {
            this.postponed = true;
            this.parameter = parameter;
        }
        public void DoIfPostponed() {
            if (postponed) {
                // The flag is cleared before the action runs, so a Postpone made inside the action
                // is kept for the next call.
                postponed = false;
                this.action(parameter);
                // The parameter is cleared afterwards so it is not held after use, unless a new
                // one was posted.
                if (!postponed)
                    this.parameter = default(T);
            }
        }
    }
}
