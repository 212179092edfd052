/*
 * Checks the tree's sample data and its rename notifications. One test walks the data source's
 * organizations and departments and checks names built from the loop indices. A theory creates
 * each item kind through reflection and records every PropertyChanged notice while Name is set,
 * set to the same value, and set after the handler is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Xunit;

namespace SilverlightTreeViewEdit.Tests
{
    public class ModelTests
    {
        [Fact]
        public void DataSourceBuildsFiveOrganizationsOfFiveDepartments()
        {
            TreeViewDataSource dataSource = new TreeViewDataSource();

            Assert.Equal(5, dataSource.OrganizationsDataSource.Count);
            for (int i = 0; i < 5; i++)
            {
                Organization organization = dataSource.OrganizationsDataSource[i];
                // For i = 2 the expected name is "Organization 2", and with j = 3 the department
                // is "Department 2.3".
                Assert.Equal("Organization " + i, organization.Name);
                Assert.Equal(5, organization.Departments.Count);
                for (int j = 0; j < 5; j++)
                {
                    Department department = organization.Departments[j];
                    Assert.Equal("Department " + i + "." + j, department.Name);
                    Assert.Empty(department.SubDepartments);
                }
            }
        }

        /// <summary>
        /// Edit Item writes the typed text into Name through a two-way binding; the tree shows it
        /// only if the setter raises the notice.
        /// </summary>
        [Theory]
        [InlineData(typeof(Organization))]
        [InlineData(typeof(Department))]
        public void RenameNotifiesAttachedHandlersOnceForANewName(Type kind)
        {
            // Activator needs a constructor on each kind that takes a single string.
            INotifyPropertyChanged item = (INotifyPropertyChanged)Activator.CreateInstance(kind, "Old");
            PropertyInfo name = kind.GetProperty("Name");
            List<string> notices = new List<string>();
            PropertyChangedEventHandler handler = (sender, e) => notices.Add(e.PropertyName);
            item.PropertyChanged += handler;

            name.SetValue(item, "New");
            Assert.Equal(new[] { "Name" }, notices);
            Assert.Equal("New", name.GetValue(item));

            // An unchanged value must raise no second notice.
            name.SetValue(item, "New");
            Assert.Single(notices);

            item.PropertyChanged -= handler;
            // Once detached, the handler must not see this rename.
            name.SetValue(item, "Renamed");
            Assert.Single(notices);
        }
    }
}
