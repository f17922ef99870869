/*
 * Checks that a ViewModelBase subclass calling OnChanged with no argument from a property setter
 * raises PropertyChanged exactly once, carrying that property's name.
 */
using System.Collections.Generic;
using WpfTools.MVVM;
using Xunit;

namespace Tests
{
    public class SolroTroTests
    {
        class Sample : ViewModelBase
        {
            public string Name { set { OnChanged(); } }
        }

        [Fact]
        public void OnChangedRaisesPropertyChangedWithCallerName()
        {
            var names = new List<string>();
            var sample = new Sample();
            sample.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            sample.Name = "x";
            Assert.Equal(new[] { "Name" }, names);
        }
    }
}
