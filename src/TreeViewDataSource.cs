/*
 * Builds the tree's sample data: five organizations with five departments each, named by their
 * indices.
 */
using System.Collections.ObjectModel;

namespace SilverlightTreeViewEdit
{
    public class TreeViewDataSource
    {
        public TreeViewDataSource()
        {
            this.InitializeData();
        }

        public ObservableCollection<Organization> OrganizationsDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Each call assigns a new collection, rebuilt from scratch.
        /// </summary>
        public void InitializeData()
        {
            this.OrganizationsDataSource = new ObservableCollection<Organization>();
            for (int i = 0; i < 5; i++)
            {
                Organization organization = new Organization(string.Format("Organization {0}", i));
                for (int j = 0; j < 5; j++)
                {
                    // For example, i=2 and j=3 give "Department 2.3" under "Organization 2".
                    organization.Departments.Add(new Department(string.Format("Department {0}.{1}", i, j)));
                }
                this.OrganizationsDataSource.Add(organization);
            }
        }
    }
}
