/*
 * A Freezable placed in resources picks up the DataContext of the element that holds it. Bindings
 * that can't see the visual tree can then reach that context through the spy.
 */
using System.Windows;
using System.Windows.Data;

namespace ObriRa.Common
{
    //有的特殊类里面xmal.cs无法通过datacontext获得上下文对象
    public class DataContextSpy : Freezable
    {
        public DataContextSpy()
        {
            // A Binding with no path binds to the inherited DataContext itself. AddOwner below
            // shares the property's inheritance with FrameworkElement.
            BindingOperations.SetBinding(this, DataContextProperty, new Binding());
        }

        public object DataContext
        {
            get { return this.GetValue(DataContextProperty); }
            set { this.SetValue(DataContextProperty, value); }
        }

        public static readonly DependencyProperty DataContextProperty =
         FrameworkElement.DataContextProperty.AddOwner(typeof(DataContextSpy));

        protected override Freezable CreateInstanceCore()
        {
            return new DataContextSpy();
        }
    }
}
