/*
 * xUnit tests for CommonViewModel selection and RelayCommand. xUnit creates a fresh instance for
 * each test, so the view model and both recording lists start empty every time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MetroIntelGenericUIFramework.Common;
using MetroIntelGenericUIFramework.ViewModels;
using Xunit;

namespace MetroIntelGenericUIFramework.Tests
{
    public class ViewModelTests
    {
        private readonly List<string> calledBack = new List<string>();
        private readonly List<string> changed = new List<string>();
        private readonly CommonViewModel viewModel;

        public ViewModelTests()
        {
            // Built as HorizontalListControl.Init builds it.
            viewModel = new CommonViewModel("Scaling", new ObservableCollection<string> { "Maintain", "Center", "Full" }, item => calledBack.Add(item));
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
        }

        [Fact]
        public void SelectOfListedItemSetsItsIndexNotifiesAndCallsBackOnce()
        {
            // "Full" is at index 2 of the three items, so the index becomes 2 and exactly one
            // property change is recorded.
            viewModel.Select("Full");

            Assert.Equal(2, viewModel.CurrentSelectedIndex);
            Assert.Equal(new[] { "CurrentSelectedIndex" }, changed);
            Assert.Equal(new[] { "Full" }, calledBack);

            // SelectionChanged is a second route to selection; "Center" sits at index 1, and the
            // callback list grows to two.
            viewModel.SelectionChanged("Center");

            Assert.Equal(1, viewModel.CurrentSelectedIndex);
            Assert.Equal(new[] { "Full", "Center" }, calledBack);
        }

        [Fact]
        public void SelectOfUnlistedItemKeepsIndexAndStillCallsBack()
        {
            viewModel.Select("Center");
            // "Stretch" is not listed, so the index stays at 1 from "Center", yet the callback
            // still receives it.
            viewModel.Select("Stretch");

            Assert.Equal(1, viewModel.CurrentSelectedIndex);
            Assert.Equal(new[] { "Center", "Stretch" }, calledBack);
        }

        [Fact]
        public void RelayCommandRunsItsActionAndCanExecuteFollowsThePredicate()
        {
            var ran = new List<object>();
            // A null predicate makes CanExecute return true for any parameter.
            var always = new RelayCommand(parameter => ran.Add(parameter), null);
            var never = new RelayCommand(parameter => ran.Add(parameter), parameter => false);

            always.Execute("tab");

            Assert.Equal(new object[] { "tab" }, ran);
            Assert.True(always.CanExecute(null));
            Assert.False(never.CanExecute(null));
        }
    }
}
