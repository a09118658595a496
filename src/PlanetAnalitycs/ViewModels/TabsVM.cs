/*
 * Keeps an ordered list of tab content view models alongside a parallel array of TabCellVM, one
 * cell per tab in the same order. Setting ContentVMs rebuilds the whole array, while AddTab and
 * RemoveTab update both sides. The last tab in the list counts as the current one.
 */
using System;
using GalteTec.Models;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using GalteTec.Service;
using System.Runtime.CompilerServices;
using System.Net.Http;
using Newtonsoft.Json;
using System.Security.Authentication;
using System.Net.NetworkInformation;
using UIKit;

namespace GalteTec.ViewModels
{
    public class TabsVM<TM> : BaseVM where TM : BaseTabContentVM
    {
        List<TM> listTabContVM;
        public TabCellVM[] TabCellVMs
        {
            get; private set;
        }
        /// <summary>
        /// Returns the last tab, or null when the list is empty; it throws if the list was never
        /// set.
        /// </summary>
        public TM CurrentTabVM
        {
            get
            {
                return listTabContVM.LastOrDefault();
            }
        }

        public List<TM> ContentVMs
        {
            get
            {
                return listTabContVM;
            }
            set
            {
                listTabContVM = value;
                TabCellVMs = listTabContVM.Select(e =>
                {
                    return new TabCellVM(e.Title, e)
                    {
                        IsSelected = false,
                        Type = e.Type
                    };
                }).ToArray();
            } 
        }

        /// <summary>
        /// The list is copied and the field nulled before each tab is disposed, so this view model
        /// no longer exposes tabs being torn down. Null entries are skipped, and TabCellVMs is left
        /// as it is.
        /// </summary>
        public override void Dispose()
        {
            if (listTabContVM == null)
                return;
            
            var tmpList = new List<TM>(listTabContVM);
            listTabContVM = null;
            foreach(var itemTabContVM in tmpList)
            {
                itemTabContVM?.Dispose();
            }

            tmpList.Clear();
            tmpList = null;
        }

        public TabsVM()
        {
            
        }

        public TabsVM(TM[] contentVMs)
        {
            ContentVMs = contentVMs.ToList();
        }

        /// <summary>
        /// Requires ContentVMs to have been set first. After the parameterless constructor, both
        /// the list and TabCellVMs are null and this throws.
        /// </summary>
        public void AddTab(TM tabViewModel)
        {
            listTabContVM.Add(tabViewModel);
            var tabCellVMslist = new List<TabCellVM>(TabCellVMs)
            {
                new TabCellVM(tabViewModel.Title, tabViewModel)
                {
                    IsSelected = false,
                    Type = tabViewModel.Type
                }
            };
            TabCellVMs = tabCellVMslist.ToArray();
        }

        public void RemoveTab(TM tabViewModel)
        {
            // Tabs match by ContentID, not by reference. With no match, index is -1 and no cell is
            // dropped. If two tabs share an id, only the first one's cell is removed, while
            // RemoveAll drops every matching tab.
            var index = listTabContVM.FindIndex(x => x.ContentID.Equals(tabViewModel.ContentID));
            TabCellVMs = TabCellVMs.Where((e,i) => i != index).ToArray();
            listTabContVM.RemoveAll(x => x.ContentID.Equals(tabViewModel.ContentID));
        }
    }
}
