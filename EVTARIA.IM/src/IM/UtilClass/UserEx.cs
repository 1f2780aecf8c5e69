/*
 * Holds one user's login preferences and recent-contact IDs, persisted per user as a serialized
 * UserEx in a .qim file under the application's startup folder. Save writes the file named after
 * UserName, GetInstance reads it back or returns null when it is absent, and GetUsers derives user
 * names from the existing files. The recent-contact methods keep RecentContactors and a ListBox in
 * the same order, most recent first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;
using EVTARIA.Common;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.Contract;

namespace EVTARIA.IM.UtilClass
{
    [Serializable]
    public class UserEx
    {
        public bool IsRememberPwd
        {
            get;
            set;
        }
        public bool IsAutoLogin
        {
            get;
            set;
        }
        public String UserName
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public int State
        {
            get;
            set;
        }
        public List<int> RecentContactors
        {
            get;
            set;
        }

        /// <summary>
        /// Moves or adds emp at the front of both RecentContactors and lb, relying on the two
        /// sharing indexes. For example, with IDs [5,8,2] and emp 2, index is 2, the entry at 2 is
        /// removed from both, and [2,5,8] results. RecentContactors must not be null, since it is
        /// the lock object.
        /// </summary>
        public void AddRecentContactor(Employee emp, ListBox lb)
        {
            lock (RecentContactors)
            {
                int index = RecentContactors.IndexOf(emp.ID);
                // Already the most recent contact, so nothing changes.
                if (index == 0) return;
                if (index > -1)
                {
                    RecentContactors.Remove(emp.ID);
                    lb.Items.RemoveAt(index);

                }
                RecentContactors.Insert(0, emp.ID);
                var empTree = MainForm.BuildEmpTreeNode(emp);
                empTree.Tag = emp;
                lb.Items.Insert(0, empTree);
                // Caps the list at 30: after the insert, the oldest entry sits at index 30 and is
                // dropped.
                if (RecentContactors.Count > 30)
                {
                    RecentContactors.RemoveAt(30);
                    if (lb.Items.Count > 30)
                        lb.Items.RemoveAt(30);
                }
            }

        }

        public void LoadRecentContactor(ListBox lb)
        {
            if (RecentContactors.Count > 0)
            {
                string ids = string.Empty;
                foreach (int empId in RecentContactors)
                {
                    ids = ids + empId + ",";
                }
                // Drops the trailing comma, so IDs [3,7] become "3,7".
                ids = ids.Remove(ids.Length - 1);

                var emps = IMHelper.Instance.IMService.GetEmpByIds(ids);
                // Iterates a copy because IDs that the service no longer returns are removed from
                // RecentContactors inside the loop, which keeps the saved list to known employees.
                foreach (int empId in RecentContactors.ToList())
                {
                    Employee emp = emps.FirstOrDefault(e => e.ID == empId);
                    if (emp != null)
                    {
                        var empTree = MainForm.BuildEmpTreeNode(emp);
                        empTree.Tag = emp;
                        lb.Items.Add(empTree);
                    }
                    else
                    {
                        RecentContactors.Remove(empId);
                    }
                }

            }
        }

        public void Save()
        {
            string file = string.Format("{0}\\{1}.qim",
                                        System.Windows.Forms.Application.StartupPath,
                                        this.UserName);
            CommonHelper.SaveFile(file, EVTARIA.Common.SerializeUtil.Serialize<UserEx>(this));
        }

        public static UserEx GetInstance(string userName)
        {
            UserEx ux = null;
            string file = string.Format("{0}\\{1}.qim", System.Windows.Forms.Application.StartupPath, userName);
            if (System.IO.File.Exists(file))
            {
                byte[] data = CommonHelper.ReadFile(file);
                ux = EVTARIA.Common.SerializeUtil.Deserialize<UserEx>(data);
            }
            return ux;
        }

        public static List<string> GetUsers()
        {
            string[] files = Directory.GetFiles(System.Windows.Forms.Application.StartupPath, "*.qim");
            List<string> userNameList = new List<string>();
            foreach (string file in files)
            {
                // Strips the folder prefix and the .qim extension to recover the user name used by
                // Save.
                userNameList.Add(file.Replace(System.Windows.Forms.Application.StartupPath + "\\", string.Empty).Replace(".qim", string.Empty));
            }
            return userNameList;
        }
    }
}
