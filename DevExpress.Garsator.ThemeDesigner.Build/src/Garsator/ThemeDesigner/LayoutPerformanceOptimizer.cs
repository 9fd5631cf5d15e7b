/*
 * Empties the pending automation-event queue that WPF's internal ContextLayoutManager keeps for a
 * dispatcher, reaching its non-public members by reflection. It gets the manager through the
 * static From method and reads its AutomationEvents queue. It then removes the head operation
 * repeatedly until the queue's count reaches zero.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Threading;

namespace DevExpress.Garsator.ThemeDesigner {
    public static class LayoutPerformanceOptimizer {
        public static void RemoveAutomationClients(Dispatcher dispatcher) {
            // http://stackoverflow.com/questions/24533630/what-is-cause-the-freeze-at-uielementautomationeventshelper-fireevent
            Assembly a = Assembly.GetAssembly(typeof(ContentElement));
            Type managerType = a.GetType("System.Windows.ContextLayoutManager");
            MethodInfo fromMethod = managerType.GetMethod("From", BindingFlags.Static | BindingFlags.NonPublic);
            // If any of these internal members is absent, its lookup returns null and the next
            // call on it throws NullReferenceException.
            object manager = fromMethod.Invoke(null, new object[] {dispatcher});
            PropertyInfo automationEvents = manager.GetType().GetProperty("AutomationEvents", BindingFlags.Instance | BindingFlags.NonPublic);
            object queue = automationEvents.GetValue(manager, null);
            FieldInfo count = queue.GetType().GetField("_count", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo head = queue.GetType().GetField("_head", BindingFlags.Instance | BindingFlags.NonPublic);
            // NOTE: private method
            MethodInfo removeOperationMethod = queue.GetType().GetMethod("Remove", BindingFlags.Instance | BindingFlags.NonPublic);
            // Each Remove call must lower _count, or this loop never ends. _head is re-read on
            // every pass, so each call removes whatever operation is first at that moment.
            while ((int)count.GetValue(queue) > 0) {
                object operation = head.GetValue(queue);
                removeOperationMethod.Invoke(queue, new object[] {operation});
            }
        }
    }
}
