/*
 * Turns a named event on a view into a command call. On attach, it finds the event by name through
 * reflection, hooks a handler that runs Command, and keeps the behavior's binding context in step
 * with the view's. On detach, it removes the same handler and subscription. EventName must be set
 * before attaching, or attaching throws.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.Core.Behaviors
{
    /// <summary>
    /// Runs Command when the attached view raises the event named by EventName (for example a
    /// list's "Refreshing"); the command gets the event's arguments.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create("EventName", typeof(string), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(EventToCommandBehavior), null);

        View associatedObject;
        EventInfo eventInfo;
        Delegate handler;

        public string EventName { get { return (string)GetValue(EventNameProperty); } set { SetValue(EventNameProperty, value); } }
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            associatedObject = bindable;
            // The view's binding context flows to the behavior, so Command binds to the page's
            // view model.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            // The lookup uses the view's runtime type and the exact event name, so a misspelt name
            // fails here rather than silently.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            if (eventInfo == null)
                throw new ArgumentException($"EventToCommandBehavior: no event '{EventName}'");
            handler = new EventHandler((sender, args) =>
            {
                // CanExecute receives the same event arguments that Execute gets. With no Command
                // bound, the event is simply ignored.
                if (Command != null && Command.CanExecute(args))
                    Command.Execute(args);
            });
            eventInfo.AddEventHandler(bindable, handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // The stored eventInfo and handler are used so the very delegate added on attach is
            // the one removed. eventInfo is null only if the lookup failed.
            eventInfo?.RemoveEventHandler(bindable, handler);
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            associatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            // This keeps Command bound to whatever view model the view receives after attaching.
            BindingContext = associatedObject.BindingContext;
        }
    }
}
