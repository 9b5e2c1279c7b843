/*
 * Base class for instrument driver modules. At construction it reads the name, description and
 * display name from attributes on the concrete class, and it exposes those with the unit pool,
 * unit count and model list for a manager to query. Derived classes fill supportedUnits and
 * PortaCountPool. PromptForUnitOrder then lists the connected serial numbers and lets the user
 * reorder them in a modal form, and SelectUnitOrder rearranges the pool to match and renumbers
 * every unit by its new position.
 */
using System;
using System.Collections.Generic;

namespace PortaCountIF
{
    public class FTDriverModuleBase
    {
        protected String plugInName;
        private String plugInDescription;
        private String plugInDisplayName;
        protected string settingsFolder;
        protected int supportedUnits;
        protected IPortaCount[] PortaCountPool;
        /// <summary>
        /// Defaults to one empty model string rather than an empty array.
        /// </summary>
        protected String[] supportedModels = new String[] { "" };

        protected FTDriverModuleBase(string settingsFolder)
        {
            this.settingsFolder = settingsFolder;
            // Reads attributes from the runtime type, so the derived class's own attributes are
            // the ones found; an absent attribute leaves its field null.
            getAttributeValues();
        }

        public String SettingsFolder
        {
            set { settingsFolder = value; }
            get { return settingsFolder; }
        }

        public virtual string GetPlugInName()
        {
            return plugInName;
        }

        public virtual string GetPlugInDescription()
        {
            return plugInDescription;
        }

        public virtual string GetPlugInDisplayName()
        {
            return plugInDisplayName;
        }

        public virtual string[] SupportedModels()
        {
            return supportedModels;
        }

        public virtual int NumberOfSupportedUnits()
        {
            return supportedUnits;
        }

        public virtual IPortaCount[] GetInstrumentPool()
        {
            return PortaCountPool;
        }

        private void getAttributeValues()
        {
            object[] nameAttributes = this.GetType().GetCustomAttributes(typeof(PCMNameAttribute), false);
            if (nameAttributes.Length > 0)
            {
                plugInName = nameAttributes[0].ToString();
            }

            object[] descriptionAttributes = this.GetType().GetCustomAttributes(typeof(PCMDescriptionAttribute), false);
            if (descriptionAttributes.Length > 0)
            {
                plugInDescription = descriptionAttributes[0].ToString();
            }

            object[] displayNameAttributes = this.GetType().GetCustomAttributes(typeof(PCMDisplayNameAttribute), false);
            if (displayNameAttributes.Length > 0)
            {
                plugInDisplayName = displayNameAttributes[0].ToString();
            }


        }

        /// <summary>
        /// Only the first supportedUnits pool entries are scanned, so the pool must hold at least
        /// that many. With zero or one connected unit no form is shown and the list is returned as
        /// is.
        /// </summary>
        protected virtual String[] PromptForUnitOrder()
        {
            List<String> availableSerials = new List<string>();

            for (int i = 0; i < supportedUnits; i++)
            {
                if (PortaCountPool[i].IsConnected)
                    availableSerials.Add(PortaCountPool[i].SN);
            }

            if (availableSerials.Count > 1)
            {
                UnitOrderForm uof = new UnitOrderForm();
                uof.UnitList = availableSerials.ToArray();
                // Each reorder made in the open dialog goes straight into the pool through the
                // handler, which is detached again once ShowDialog returns.
                uof.UnitOrderChanged += new EventHandler<EventArgs>(uof_UnitOrderChanged);
                uof.ShowDialog();
                uof.UnitOrderChanged -= new EventHandler<EventArgs>(uof_UnitOrderChanged);
                return uof.UnitList;
            }
            else
            {
                return availableSerials.ToArray();
            }
        }

        void uof_UnitOrderChanged(object sender, EventArgs e)
        {
            UnitOrderForm uof = sender as UnitOrderForm;
            SelectUnitOrder(uof.UnitList);
            
        }

        /// <summary>
        /// Moves each listed serial to the slot matching its list position, searching only from
        /// that slot onward so earlier placements stay put. Example: pool A,B,C with list C,A gives
        /// C,B,A after the first pass and C,A,B after the second, and unit numbers then become
        /// 0,1,2. Blank entries and serials that are not found leave their slot unchanged.
        /// </summary>
        protected virtual bool SelectUnitOrder( String [] sortList)
        {
            for (int i = 0; i < sortList.Length; i++)
            {
                String presetSerial = sortList[i];

                if (string.IsNullOrEmpty(presetSerial.Trim())) continue;
                
                for (int j = i; j < supportedUnits; j++)
                {
                    if (PortaCountPool[j].SN == presetSerial)
                    {
                        if (i != j)
                        {
                            IPortaCount _swapTmp = PortaCountPool[i];
                            PortaCountPool[i] = PortaCountPool[j];
                            PortaCountPool[j] = _swapTmp;
                        }
                        break;
                    }
                }
            }

            // Renumbers every element of the pool array, not just the first supportedUnits.
            int n = 0;
            foreach (IPortaCount c in PortaCountPool)
                c.UnitNumber = n++;

            return true;

        }
    }
}
