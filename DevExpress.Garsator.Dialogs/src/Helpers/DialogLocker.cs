/*
 * A single boolean flag that marks when a guarded action is running, so that code reached again
 * from inside that action can choose to skip or take another branch. Actions run synchronously,
 * and the flag is cleared when a locked action returns.
 */
using System;

namespace DevExpress.Garsator.Dialogs.Helpers {
    public class DialogLocker {
        bool locker;

        public bool IsLocked {
            get { return locker; }
        }

        public DialogLocker() {
            locker = false;
        }

        public void Lock() {
            locker = true;
        }
        public void UnLock() {
            locker = false;
        }

        /// <summary>
        /// Skips the action entirely if another locked action is already running; otherwise runs it
        /// under the lock.
        /// </summary>
        public void DoLockedActionIfNotLocked(Action action) {
            if (IsLocked) {
                return;
            }
            DoLockedAction(action);
        }
        public void DoLockedAction(Action action) {
            Lock();
            action();
            UnLock();
        }
        public void DoIfNotLocked(Action action) {
            if (IsLocked) {
                return;
            }
            action();
        }
        /// <summary>
        /// Chooses which of the two actions to run from the current state; neither is run under a
        /// new lock.
        /// </summary>
        public void DoActionViaLockedState(Action lockedStateAction, Action unlockedStateAction) {
            if (IsLocked) {
                lockedStateAction();
                return;
            }
            unlockedStateAction();
        }
    }
}
