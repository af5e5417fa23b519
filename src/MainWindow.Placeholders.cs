/*
 * Click handlers that insert bracketed placeholder tokens such as [Name], [Date] or [ChkAmount]
 * into whichever message editor dkpCenter currently hosts, plus mouse enter and leave handlers
 * that turn labels blue on hover and back to black afterwards. Each click handler walks
 * dkpCenter.Children and handles two kinds of child. A ucNewFrame gets the token appended to its
 * txtNewMessage. A ucMessageEdit that has more than one tab gets the token in the txtNewMessage of
 * the ucEditMessage shown in its selected tab. The text box is then focused and the caret moved to
 * the end so typing can continue after the token. The handlers share only these controls, need no
 * particular call order, and each catches its own exceptions and shows them in a message box with
 * a numeric code.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {

        /// <summary>
        /// Appends " [feeProduct] " to every editor found in dkpCenter. The token always goes at
        /// the end of the text, not at the caret. So "Hi" becomes "Hi [feeProduct] ", and a second
        /// click gives "Hi [feeProduct]  [feeProduct] " with two spaces between the tokens. Every
        /// other click handler below follows these same steps and differs only in its token and
        /// error code.
        /// </summary>
        private void lblMountProduct_Click_1(object sender, RoutedEventArgs e)
        {
            // An exception anywhere in the loop, including a null produced by one of the "as"
            // casts, stops the loop at that child. Editors already changed earlier in the loop
            // keep their inserted token.
            try
            {
                // Every child is examined, so if the panel holds several editors each one receives
                // the token. Children of any other type fail both type tests and are left alone,
                // and an empty panel makes the click do nothing.
                foreach (object c in dkpCenter.Children)
                {
                    // The single-editor case: a ucNewFrame has no tabs to check, so its own
                    // txtNewMessage takes the token directly.
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [feeProduct] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        // The caret is placed through the text box held in the ucnewMessage field.
                        // Select with a length of 0 makes an empty selection, so the caret sits
                        // after the trailing space, for example at index 13 in "Hello [Name] ".
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // The two type tests are separate ifs, not else-if, so each child is tested
                    // against both. The tab editor is only changed when tbcMain holds more than
                    // one item, so with zero or one tab this branch inserts nothing.
                    // SelectedContent is cast with "as", so content that is not a ucEditMessage
                    // gives null and the next member access throws into the catch.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [feeProduct] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // The text joins a fixed code with the whole exception turned into a string (type,
                // message and stack trace), not just ex.Message. Code 101058 is shared by several
                // click handlers, so the code alone does not identify which label was clicked.
                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// Hover feedback for lblMountProductOne, paired with the MouseLeave handler below.
        /// Entering turns the label text blue.
        /// </summary>
        private void lblMountProductOne_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Brushes.Blue is a shared frozen brush, so this assignment creates no new brush
                // on each hover.
                lblMountProductOne.Foreground = System.Windows.Media.Brushes.Blue;
            }
            catch (Exception ex)
            {
                // Code 101131 is also used by the MouseLeave handler and by both
                // lblMountProductTwo hover handlers.
                MessageBox.Show("خطای شماره 101131" + ex, "خطا");
            }
        }

        /// <summary>
        /// Restores black text. If MouseLeave arrives without a prior MouseEnter, the outcome is
        /// the same black text, so the pair does not depend on event order.
        /// </summary>
        private void lblMountProductOne_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Black is fixed here, so after one hover any other foreground the label had is
                // replaced by black.
                lblMountProductOne.Foreground = System.Windows.Media.Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101131" + ex, "خطا");
            }
        }

        /// <summary>
        /// Same flow as lblMountProduct_Click_1 with the 17-character token " [feeProductOne] ".
        /// "Price" becomes "Price [feeProductOne] ", which is 22 characters long, and the caret
        /// lands at index 22.
        /// </summary>
        private void lblMountProductOne_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each child of dkpCenter is visited in panel order, so with several editors the
                // last one visited is the one left holding focus.
                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [feeProductOne] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        // The caret moves to the end of the ucnewMessage field's text box, right
                        // after the space that closes the token.
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // With a tbcMain of two tabs and the second selected, only the second tab's
                    // editor receives the token; the first tab's text stays as it was.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [feeProductOne] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Shares code 101058 with the other product-token handlers.
                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// Hover feedback for lblMountProductTwo, with the same blue and black scheme and the same
        /// code 101131 as lblMountProductOne.
        /// </summary>
        private void lblMountProductTwo_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblMountProductTwo.Foreground = System.Windows.Media.Brushes.Blue;
            }
            catch (Exception ex)
            {
                // The enter and leave handlers of this label report under one code, so a failure
                // cannot be traced to either one by the code alone.
                MessageBox.Show("خطای شماره 101131" + ex, "خطا");
            }
        }

        /// <summary>
        /// Returns lblMountProductTwo to black when the pointer leaves it.
        /// </summary>
        private void lblMountProductTwo_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblMountProductTwo.Foreground = System.Windows.Media.Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101131" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [feeProductTwo] " using the same two-branch loop as the other click handlers.
        /// </summary>
        private void lblMountProductTwo_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (object c in dkpCenter.Children)
                {
                    // A ucNewFrame child takes the token in its own txtNewMessage without any tab
                    // check.
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [feeProductTwo] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // Requires more than one tab. A ucMessageEdit with exactly one tab is passed
                    // over even if that tab holds an editor.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [feeProductTwo] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Reuses 101058, the code of the other product-token handlers.
                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// Hover feedback for lblCountProduct. Both its enter and leave handlers report code
        /// 101133.
        /// </summary>
        private void lblCountProduct_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblCountProduct.Foreground = System.Windows.Media.Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101133" + ex, "خطا");
            }
        }

        /// <summary>
        /// Puts lblCountProduct's text back to black once the pointer leaves it.
        /// </summary>
        private void lblCountProduct_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblCountProduct.Foreground = System.Windows.Media.Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101133" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [numbersProduct] ". The token's wording differs from the label's name, so the
        /// token string, not the handler name, is what lands in the message.
        /// </summary>
        private void lblCountProduct_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (object c in dkpCenter.Children)
                {
                    // A ucNewFrame takes the token directly, then is focused with the caret moved
                    // to the end.
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [numbersProduct] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // Same tab rule: the token is only inserted when tbcMain has more than one
                    // item, and only into the selected tab's editor.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [numbersProduct] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// lblVojodeProduct's hover reset. Unlike the other handlers, its catch shows only
        /// ex.Message, with no numeric code and no stack trace.
        /// </summary>
        private void lblVojodeProduct_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblVojodeProduct.Foreground = System.Windows.Media.Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [ExistProduct] ". Tokens are written exactly as given, so their case and
        /// spelling vary across handlers, for example [code], [Name] and [ExistProduct].
        /// </summary>
        private void lblVojodeProduct_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                // The same child scan as above: both editor kinds in the panel receive the token
                // in a single click.
                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ExistProduct] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // Guarded by the tab count like the others. If the selected content is not a
                    // ucEditMessage, the null from "as" throws, and the catch reports code 101058.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ExistProduct] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts the lowercase token " [code] "; from the first "[" through the trailing space,
        /// the brackets and name take 7 characters.
        /// </summary>
        private void lblCodeCustomer_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (object c in dkpCenter.Children)
                {
                    // Each matching ucNewFrame child receives its own copy of the token.
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [code] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // Only the editor shown in the selected tab changes; editors in other tabs of
                    // the same tbcMain keep their text.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [code] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [Name] ". From this handler on, each click handler has its own error code,
        /// running from 101059 to 101072, except that 101070 appears twice.
        /// </summary>
        private void lblNameCustomer_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [Name] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        // After " [Name] " is appended to "Dear", the text is "Dear [Name] " and
                        // the caret is placed at index 12.
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [Name] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101059 belongs to this handler alone.
                MessageBox.Show("خطای شماره 101059" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [Remain] " into every matching editor in dkpCenter.
        /// </summary>
        private void lblRemain_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [Remain] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        // The caret is put after the token's trailing space, so the next typed
                        // character is separated from "]" by one space.
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [Remain] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101060.
                MessageBox.Show("خطای شماره 101060" + ex, "خطا");
            }
        }

        /// <summary>
        /// lblGender inserts " [Type] ", so the token name does not match the label name; the token
        /// string is what matters.
        /// </summary>
        private void lblGender_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [Type] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [Type] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101061.
                MessageBox.Show("خطای شماره 101061" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [Date] ". lblCalendarDate further down inserts a different token, [ChkDate].
        /// </summary>
        private void lblDate_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    // The token is appended, not inserted at the caret, even if the user had
                    // placed the caret mid-text before clicking.
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [Date] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [Date] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101062.
                MessageBox.Show("خطای شماره 101062" + ex, "خطا");
            }
        }

        /// <summary>
        /// lblTime inserts " [Hour] ".
        /// </summary>
        private void lblTime_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {


                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [Hour] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    // Tab editors with zero or one tab are skipped, as in every click handler
                    // here.
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [Hour] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101063.
                MessageBox.Show("خطای شماره 101063" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [P-Type] ", the only token here that contains a hyphen.
        /// </summary>
        private void lblDeptorCreditor_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [P-Type] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [P-Type] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101064.
                MessageBox.Show("خطای شماره 101064" + ex, "خطا");
            }
        }

        /// <summary>
        /// The first of six handlers whose tokens start with "Chk": bank, branch, date, account
        /// number, amount and number. This one inserts " [ChkBank] ".
        /// </summary>
        private void lblBankName_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ChkBank] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ChkBank] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101065.
                MessageBox.Show("خطای شماره 101065" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [ChkBranch] " by the same loop.
        /// </summary>
        private void lblBankBranch_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ChkBranch] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ChkBranch] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101066.
                MessageBox.Show("خطای شماره 101066" + ex, "خطا");
            }
        }

        /// <summary>
        /// lblCalendarDate inserts " [ChkDate] ", which is a different token from the one lblDate
        /// inserts.
        /// </summary>
        private void lblCalendarDate_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ChkDate] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ChkDate] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101067.
                MessageBox.Show("خطای شماره 101067" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [ChkAccountNumber] ", the longest token in this set at 20 characters with both
        /// spaces.
        /// </summary>
        private void lblAccountNumber_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ChkAccountNumber] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ChkAccountNumber] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101068.
                MessageBox.Show("خطای شماره 101068" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [ChkAmount] ".
        /// </summary>
        private void lblAmountNumber_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ChkAmount] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ChkAmount] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101069.
                MessageBox.Show("خطای شماره 101069" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [ChkNumber] ".
        /// </summary>
        private void lblCheckNum_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [ChkNumber] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [ChkNumber] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101070, which lblGaranti_Click_1 below also shows.
                MessageBox.Show("خطای شماره 101070" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [Garanti] ". It shares error code 101070 with lblCheckNum_Click_1.
        /// </summary>
        private void lblGaranti_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [Garanti] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [Garanti] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101070" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [GestDate] ", the first of the two tokens starting with "Gest".
        /// </summary>
        private void lblInstallMentDate_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [GestDate] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [GestDate] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101071.
                MessageBox.Show("خطای شماره 101071" + ex, "خطا");
            }
        }

        /// <summary>
        /// Inserts " [GestMab] ", following the same append, focus and caret steps as every other
        /// click handler here.
        /// </summary>
        private void lblInstallMentAmount_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (object c in dkpCenter.Children)
                {
                    if (c is ucNewFrame)
                    {
                        (c as ucNewFrame).txtNewMessage.Text += " [GestMab] ";

                        (c as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (c is ucMessageEdit)
                        if ((c as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [GestMab] ";

                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();
                            ((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((c as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                }
            }
            catch (Exception ex)
            {
                // Code 101072, the highest code used by these handlers.
                MessageBox.Show("خطای شماره 101072" + ex, "خطا");
            }
        }
    }
}
