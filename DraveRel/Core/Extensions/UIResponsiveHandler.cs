/*
 * Runs size-band callbacks when a visual element is resized, and reads and writes values in that
 * element's resource dictionary. Callers register handlers with On<T>. On each SizeChanged, the
 * first registered band whose IsApplicable is true wins, and every handler registered for that
 * same band type runs in registration order. Nothing runs at registration time, only on a later
 * resize. The resource helpers default the key to the calling member's name, so a property getter
 * or setter maps to a resource of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Core.Extensions
{
    public class UIResponsiveHandler
    {
        protected readonly VisualElement _visualElement;
        private List<SizeFactorHandler> _sizeFactors;

        public UIResponsiveHandler(VisualElement visualElement)
        {

            if (visualElement == null)
            {
                throw new ArgumentNullException("visualElement");
            }

            _visualElement = visualElement;
            _visualElement.SizeChanged += OnVisualElementSizeChanged;
            _sizeFactors = new List<SizeFactorHandler>();
        }

        private void OnVisualElementSizeChanged(object sender, EventArgs e)
        {
            foreach (var factor in _sizeFactors)
            {
                if (factor.VisualSize.IsApplicable())
                {
                    // Example: with Small, Large and Small registered and Small applicable, both
                    // Small handlers run; the break then stops the outer loop, so Large is never
                    // checked.
                    foreach (var item in _sizeFactors.Where(s => s.VisualSize.GetType() == factor.VisualSize.GetType()))
                    {
                        item.Handler();
                    }
                    break;
                }
            }
        }

        public void On<T>(Action sizeSet) where T : IVisualSize
        {

            // Each registration creates its own T instance through Activator, so T needs a public
            // parameterless constructor.
            _sizeFactors.Add(new SizeFactorHandler { VisualSize = (T)Activator.CreateInstance(typeof(T)), Handler = sizeSet });
        }

        public void SetValueToResource([CallerMemberName]string resourceKey = null, object value = null)
        {
            // Overwrites an existing key through the indexer, because Add would throw on a
            // duplicate key.
            if (_visualElement.Resources.ContainsKey(resourceKey))
            {
                _visualElement.Resources[resourceKey] = value;
            }
            else
            {
                _visualElement.Resources.Add(resourceKey, value);
            }
        }

        public double GetDoubleValueFromResource([CallerMemberName]string resourceKey = null)
        {
            return GetValueFromResource<double>(resourceKey);
        }

        public T GetValueFromResource<T>([CallerMemberName]string resourceKey = null)
        {
            if (!_visualElement.Resources.ContainsKey(resourceKey))
            {
                // A missing key reads as default(T), for example 0 for double, rather than
                // throwing.
                return default(T);
            }

            // The cast unboxes directly, so an int stored under the key and read as double throws
            // InvalidCastException.
            return (T)_visualElement.Resources[resourceKey];
        }


        private class SizeFactorHandler
        {
            public IVisualSize VisualSize
            {
                get;
                set;
            }

            public Action Handler
            {
                get;
                set;
            }
        }
    }


}
