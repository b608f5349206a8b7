using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    /// <summary>
    /// 添加 / 编辑收货地址
    /// </summary>
    public partial class AddAddressForm : Form
    {
        /// <summary>
        /// 编辑的地址，为null时添加新地址
        /// </summary>
        private ClassData.Address address;

        public AddAddressForm(ClassData.Address address)
        {
            InitializeComponent();
            this.address = address;
            if (address != null)
            {
                this.Text = "编辑收货地址";
                fullnameTextBox.Text = address.fullname;
                telphoneTextBox.Text = address.telphone;
                detailTextBox.Text = address.detail;
            }
        }

        private void AddAddressForm_Load(object sender, EventArgs e)
        {
            // Level "1" under parent "0" gives the province list. Cities use "2" and counties "3".
            getRegion("1", "0", provinceComboBox, address?.province);
        }

        /// <summary>
        /// 获取下级地区填入列表，selectId为要选中的地区
        /// </summary>
        private void getRegion(string group, string id, ComboBox comboBox, string selectId)
        {
            // The list is filled in the callback. Setting SelectedIndex raises
            // SelectedIndexChanged, which loads the next level, so provinces trigger cities and
            // cities trigger counties.
            MainForm.myUser.getRegion(group, id, null, (cbData) =>
            {
                try
                {
                    User.Region region = JsonConvert.DeserializeObject<User.Region>(cbData.content);
                    // On error this returns before Clear, so the list keeps whatever it held
                    // before.
                    if (region.errno != 0)
                    {
                        MessageBox.Show(region.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    comboBox.Items.Clear();
                    // A null list is treated as empty.
                    comboBox.Items.AddRange(region.list ?? new User.Region.List[0]);
                    // The index starts at 0, so when selectId is null or not found the first item
                    // is selected. If ids repeat, the last match wins.
                    int index = 0;
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        if ((comboBox.Items[i] as User.Region.List).id == selectId)
                        {
                            index = i;
                        }
                    }
                    // Setting SelectedIndex to 0 on an empty list would throw.
                    if (comboBox.Items.Count > 0)
                    {
                        comboBox.SelectedIndex = index;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }

        private void provinceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lower levels are emptied first, so an old city or county cannot be submitted while
            // the new list loads.
            cityComboBox.Items.Clear();
            countyComboBox.Items.Clear();
            User.Region.List province = provinceComboBox.SelectedItem as User.Region.List;
            if (province != null)
            {
                // In edit mode each province change tries the stored city id. If the new province
                // lacks it, the first city is chosen.
                getRegion("2", province.id, cityComboBox, address?.city);
            }
        }

        private void cityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            countyComboBox.Items.Clear();
            User.Region.List city = cityComboBox.SelectedItem as User.Region.List;
            if (city != null)
            {
                getRegion("3", city.id, countyComboBox, address?.county);
            }
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            string fullname = fullnameTextBox.Text.Trim();
            string telphone = telphoneTextBox.Text.Trim();
            string detail = detailTextBox.Text.Trim();
            User.Region.List province = provinceComboBox.SelectedItem as User.Region.List;
            User.Region.List city = cityComboBox.SelectedItem as User.Region.List;
            User.Region.List county = countyComboBox.SelectedItem as User.Region.List;
            if (fullname == "")
            {
                MessageBox.Show("收件人不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                fullnameTextBox.Focus();
                return;
            }
            if (telphone == "")
            {
                MessageBox.Show("联系电话不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                telphoneTextBox.Focus();
                return;
            }
            // All three levels must be chosen. An empty county list therefore blocks saving.
            if (province == null || city == null || county == null)
            {
                MessageBox.Show("请选择所在地区！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                provinceComboBox.Focus();
                return;
            }
            if (detail == "")
            {
                MessageBox.Show("详细地址不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                detailTextBox.Focus();
                return;
            }
            Action<Pellerio.AsyncRequest.CallBackData> cb = (cbData) =>
            {
                try
                {
                    Json_Errmsg jsonObj = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (jsonObj.errno != 0)
                    {
                        MessageBox.Show(jsonObj.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(jsonObj.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The dialog closes with OK only after the server returns errno 0. Its errmsg
                    // is shown as the success text.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            };
            // A null address adds a new entry. Otherwise the entry with address.id is edited.
            if (address == null)
                MainForm.myUser.addAddress(fullname, telphone, province.id, city.id, county.id, detail, cb);
            else
                MainForm.myUser.editAddress(address.id, fullname, telphone, province.id, city.id, county.id, detail, cb);
        }

        private void AddAddressForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused control. Closing without a
            // DialogResult gives Cancel to ShowDialog.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
