/*
 * Runs one frame of a court-house licensing flow for car, bike and truck licenses. Outside the
 * building it draws an entry marker and opens a landing page when the context key is pressed.
 * Inside, a cursor-driven landing page sends clicks into one of three five-page multiple-choice
 * theory tests or one of three practical driving tests. Each flow is a state machine held in
 * fields of Main and moves one step per call; per-frame calls such as SET_MOUSE_CURSOR_THIS_FRAME
 * mean the method relies on being called every frame. Shared fields carry state between frames and
 * between flows, including correctTheoryAnswers, curCheckpointl, FailsAtTest, carTestVehicle,
 * dmvTestPed and the Has* flags, and results are stored through SaveDrivingTestStats.
 */
namespace ProjectIxtatra
{
    using System.Drawing;
    using System.Linq;
    using System.Media;
    using GTA;
    using GTA.UI;
    using GTA.Math;
    using GTA.Native;
    using GTA.NaturalMotion;
    using LemonUI;
    using LemonUI.Menus;
    using LemonUI.Elements;

    public partial class Main : Script
    {
        /// <summary>
        /// Moves the whole driving-license flow on by one frame. The outer split is atCourtHouse:
        /// when it is false, only the entry marker and prompt at the end are handled. When it is
        /// true, the landing-page switch runs first, and then each of the six active-flag blocks
        /// (three theory, three practical) is checked in turn, so more than one block can run in a
        /// frame if several flags are set. Every click test pairs IsMouseInRect with
        /// IsControlJustPressed, which is true for one frame per press, so holding the button down
        /// does not repeat an action.
        /// </summary>
        private void DrivingLicenseTick()
        {
            // The cursor is read through the disabled-control channel so it keeps updating while
            // player control is switched off on the landing page. Both values are screen fractions
            // from 0 to 1, not pixels. That is why every hit box below is written as a pixel
            // coordinate on a 1920-by-1080 layout divided by 1920 or 1080, which makes the boxes
            // match at any resolution.
            float MouseX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, 239);
            float MouseY = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, 240);
            // MousePos is built once per frame and shared by every hit test that follows,
            // including the theory pages, so all rectangles in one frame are tested against the
            // same point.
            Vector2 MousePos = new Vector2(MouseX, MouseY);

            // atCourtHouse is set by the entry prompt at the bottom of this method. It is cleared
            // by the landing page's close button, by the practical pass paths and by the bike and
            // truck failure paths shown here.
            if (atCourtHouse)
            {
                // The cursor is forced on only while none of the three practical tests is active,
                // so during a drive this line does not draw it. SET_MOUSE_CURSOR_THIS_FRAME lasts
                // for one frame, so it has to be repeated on every call for the cursor to stay
                // visible.
                if(!carPracticleActive && !bikePracticalActive && !truckPracticalActive)
                {
                    Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
                }

                // landingPageState decides what the court-house screen does this frame. Only the
                // LandingPage case draws anything. The six test cases just start their flow once;
                // that flow's own block further down does the drawing, while landingPageState
                // stays on the test and so keeps the landing page from drawing underneath it.
                switch (landingPageState)
                {
                    case LandingPageStates.LandingPage:
                        // The background page is drawn first so that the status texts and hover
                        // fills drawn after it in the same frame appear over it.
                        LicensePage.Draw();
                        // Raises wantUIToHide only when the truck practical flag is on and the car
                        // and bike practical flags are both off. Any other combination leaves the
                        // flag as it was.
                        if (wantUIToHide == false && carPracticleActive == false && bikePracticalActive == false && truckPracticalActive == true)
                        {
                            wantUIToHide = true;
                        }

                        // Runs on a landing-page frame where ShowingLicensePage is false: it sets
                        // the flag, disables player control and makes the player ignored by
                        // everyone, and because the flag is then true it does not repeat. The
                        // entry prompt at the bottom, and the theory pass and fail pages, set
                        // ShowingLicensePage to true before returning to LandingPage, so those
                        // paths do not go through this block.
                        if (ShowingLicensePage == false)
                        {
                            ShowingLicensePage = true;
                            Game.Player.SetControlState(false);
                            Game.Player.IgnoredByEveryone = true;
                        }

                        // The three theory status texts follow one pattern. When the theory is
                        // held, the text is switched to the completed label at its one-line
                        // position; otherwise it is drawn with whatever text and position it
                        // already has. Both property writes sit behind an inequality check, so
                        // they happen only on the frame where the value actually changes, not on
                        // every frame.
                        if (HasCarTheory)
                        {
                            if (carTheoryText.Text != "~h~~y~COMPLETED")
                            {
                                carTheoryText.Text = "~h~~y~COMPLETED";
                            }
                            // The three columns are placed at x 300 for car, 963 for bike and 1618
                            // for truck, on the same 1920-by-1080 layout the hit boxes use. y 433
                            // is the one-line theory row.
                            if (carTheoryText.Position != new PointF(300, 433))
                            {
                                carTheoryText.Position = new PointF(300, 433);
                            }
                            carTheoryText.Draw();


                        }
                        else
                        {
                            carTheoryText.Draw();

                        }

                        // Bike theory status, using the same pattern as the car text at the bike
                        // column, x 963. Nothing in this branch depends on HasCarDrivingLicense,
                        // and the bike theory tile below has no license prerequisite either.
                        if (HasBikeTheory)
                        {
                            if (bikeTheoryText.Text != "~h~~y~COMPLETED")
                            {
                                bikeTheoryText.Text = "~h~~y~COMPLETED";
                            }
                            if (bikeTheoryText.Position != new PointF(963, 433))
                            {
                                bikeTheoryText.Position = new PointF(963, 433);
                            }
                            bikeTheoryText.Draw();
                        }
                        else
                        {
                            bikeTheoryText.Draw();

                        }

                        // Truck theory status. When HasTruckTheory is false this branch only
                        // draws. The truck practical branch further down rewrites truckTheoryText
                        // to the two-line prerequisite label at y 413 whenever the car license is
                        // missing, so that label is what shows here on later frames. It stays
                        // until HasTruckTheory becomes true and this branch writes the completed
                        // label at y 433.
                        if (HasTruckTheory)
                        {
                            if (truckTheoryText.Text != "~h~~y~COMPLETED")
                            {
                                truckTheoryText.Text = "~h~~y~COMPLETED";
                            }
                            if (truckTheoryText.Position != new PointF(1618, 433))
                            {
                                truckTheoryText.Position = new PointF(1618, 433);
                            }
                            truckTheoryText.Draw();
                        }
                        else
                        {
                            truckTheoryText.Draw();

                        }

                        // Practical status texts have three cases. A held license shows the passed
                        // label. Held theory shows the one-line take-test label at row y 557.
                        // Neither shows a two-line need-theory label raised to y 537. Each
                        // two-line label sits 20 units higher than its one-line counterpart, the
                        // same offset as between 433 and 413 for the truck theory text.
                        if (HasCarDrivingLicense)
                        {
                            // In the passed branch Draw runs before the text and position are
                            // updated. On the first frame after the license flag turns true, the
                            // old label is drawn once, and the passed label appears from the next
                            // frame.
                            carPracticalText.Draw();
                            if (carPracticalText.Text != "~h~~y~PASSED")
                            {
                                carPracticalText.Text = "~h~~y~PASSED";
                            }
                            if (carPracticalText.Position != new PointF(300, 557))
                            {
                                carPracticalText.Position = new PointF(300, 557);
                            }
                        }
                        else
                        {

                            // The take-test label appears only once car theory is held. This
                            // matches the car practical tile below, which opens only when
                            // HasCarTheory is true and HasCarDrivingLicense is false.
                            if (HasCarTheory)
                            {
                                if (carPracticalText.Text != "Take Test")
                                {
                                    carPracticalText.Text = "Take Test";
                                }
                                if (carPracticalText.Position != new PointF(300, 557))
                                {
                                    carPracticalText.Position = new PointF(300, 557);
                                }
                            }
                            else
                            {
                                if (carPracticalText.Text != "Practical~n~~h~~y~(NEED THEORY)")
                                {
                                    carPracticalText.Text = "Practical~n~~h~~y~(NEED THEORY)";
                                }
                                if (carPracticalText.Position != new PointF(300, 537))
                                {
                                    carPracticalText.Position = new PointF(300, 537);
                                }
                            }

                            // Here the draw comes after the label has been settled, so a label
                            // change shows on the same frame.
                            carPracticalText.Draw();
                        }


                        // Bike practical status, with the same three-way layout as the car
                        // practical at the bike column, x 963, and gated only on HasBikeTheory.
                        if (HasBikeDrivingLicense)
                        {
                            bikePracticalText.Draw();
                            if (bikePracticalText.Text != "~h~~y~PASSED")
                            {
                                bikePracticalText.Text = "~h~~y~PASSED";
                            }
                            if (bikePracticalText.Position != new PointF(963, 557))
                            {
                                bikePracticalText.Position = new PointF(963, 557);
                            }
                        }
                        else
                        {
                            if (HasBikeTheory)
                            {
                                if (bikePracticalText.Text != "Take Test")
                                {
                                    bikePracticalText.Text = "Take Test";
                                }
                                if (bikePracticalText.Position != new PointF(963, 557))
                                {
                                    bikePracticalText.Position = new PointF(963, 557);
                                }
                            }
                            else
                            {
                                if (bikePracticalText.Text != "Practical~n~~h~~y~(NEED THEORY)")
                                {
                                    bikePracticalText.Text = "Practical~n~~h~~y~(NEED THEORY)";
                                }
                                if (bikePracticalText.Position != new PointF(963, 537))
                                {
                                    bikePracticalText.Position = new PointF(963, 537);
                                }
                            }
                            bikePracticalText.Draw();
                        }



                        // Truck practical status. Unlike car and bike, the not-passed case first
                        // checks HasCarDrivingLicense. Without it, only truckTheoryText is
                        // rewritten to the prerequisite label and truckPracticalText is drawn
                        // unchanged. With it, the practical label is chosen from HasTruckTheory.
                        if (HasTruckDrivingLicense)
                        {
                            truckPracticalText.Draw();
                            if (truckPracticalText.Text != "~h~~y~PASSED")
                            {
                                truckPracticalText.Text = "~h~~y~PASSED";
                            }
                            if (truckPracticalText.Position != new PointF(1618, 557))
                            {
                                truckPracticalText.Position = new PointF(1618, 557);
                            }
                        }
                        else
                        {

                            // The prerequisite checked here is the car license. This matches the
                            // truck theory tile below, which ignores clicks unless
                            // HasCarDrivingLicense is true.
                            if (HasCarDrivingLicense == false)
                            {
                            
                                if (truckTheoryText.Text != "Theory~n~~h~~y~(NEED CLASS C)")
                                {
                                    truckTheoryText.Text = "Theory~n~~h~~y~(NEED CLASS C)";
                                }
                                if (truckTheoryText.Position != new PointF(1618, 413))
                                {
                                    truckTheoryText.Position = new PointF(1618, 413);
                                }
                            }
                            else
                            {
                                // With the car license held, the truck practical label reads
                                // take-test once truck theory is done. Otherwise it gets a
                                // two-line theory-incomplete label at y 537, the raised row used
                                // for two-line labels.
                                if (HasTruckTheory)
                                {
                                    if (truckPracticalText.Text != "Take Test")
                                    {
                                        truckPracticalText.Text = "Take Test";
                                    }
                                    if (truckPracticalText.Position != new PointF(1618, 557))
                                    {
                                        truckPracticalText.Position = new PointF(1618, 557);
                                    }
                                }
                                else
                                {
                                    if (truckPracticalText.Text != "Theory~n~~h~~y~(INCOMPLETE)")
                                    {
                                        truckPracticalText.Text = "Theory~n~~h~~y~(INCOMPLETE)";
                                    }
                                    if (truckPracticalText.Position != new PointF(1618, 537))
                                    {
                                        truckPracticalText.Position = new PointF(1618, 537);
                                    }
                                }
                            }


                            // Drawn after whichever branch ran, so the text chosen in this frame
                            // is the one shown.
                            truckPracticalText.Draw();
                        }
                        // car theory
                        Vector2 topLeft1 = new Vector2(183f / 1920f, 404f / 1080f);
                        // Hit boxes for the six landing-page tiles, each written as pixel corners
                        // on the 1920-by-1080 layout and divided down to screen fractions so they
                        // compare directly with MousePos. For example, the car theory box spans
                        // 183/1920 ≈ 0.095 to 417/1920 ≈ 0.217 across and 404/1080 ≈ 0.374 to
                        // 493/1080 ≈ 0.456 down. The boxes are rebuilt each frame as plain values
                        // and hold no state.
                        Vector2 bottomRight1 = new Vector2(417f / 1920f, 493f / 1080f);

                        // bike theory
                        Vector2 topLeft2 = new Vector2(844f / 1920f, 402f / 1080f);
                        Vector2 bottomRight2 = new Vector2(1079f / 1920f, 488f / 1080f);

                        // car practical
                        Vector2 topLeft3 = new Vector2(183f / 1920f, 533f / 1080f);
                        Vector2 bottomRight3 = new Vector2(418f / 1920f, 620f / 1080f);

                        // bike practical
                        Vector2 topLeft4 = new Vector2(845f / 1920f, 532f / 1080f);
                        Vector2 bottomRight4 = new Vector2(1081f / 1920f, 620f / 1080f);

                        // truck theory
                        Vector2 topLeft5 = new Vector2(1502f / 1920f, 405f / 1080f);
                        Vector2 bottomRight5 = new Vector2(1740f / 1920f, 489f / 1080f);

                        // truck practical
                        Vector2 topLeft6 = new Vector2(1502f / 1920f, 532f / 1080f);
                        Vector2 bottomRight6 = new Vector2(1742f / 1920f, 616f / 1080f);

                        // While the cursor is over a tile, the tile draws its hover fill every
                        // frame. On a fresh click it reloads the saved stats and switches
                        // landingPageState only if the tile's prerequisites hold. A click on a
                        // tile whose test is already done or not yet unlocked still reloads the
                        // stats but changes nothing else. The six boxes and the close box do not
                        // overlap, so one click can act on at most one tile even though bike
                        // theory is tested first.
                        if (IsMouseInRect(MousePos, topLeft2, bottomRight2))
                        {
                            Fill2.Draw();

                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                // LoadDrivingTestStatsFromFile runs before the flag check, so the
                                // condition below sees whatever the load leaves in HasBikeTheory,
                                // not necessarily the value used to draw the labels earlier in
                                // this frame.
                                LoadDrivingTestStatsFromFile();
                                if (HasBikeTheory == false)
                                {
                                    // From the next frame the BikeTheory case in the switch above
                                    // runs instead of the landing page and starts the bike theory
                                    // flow.
                                    landingPageState = LandingPageStates.BikeTheory;
                                }

                            }
                        }

                        if (IsMouseInRect(MousePos, topLeft1, bottomRight1))
                        {
                            // The hover fills are numbered differently from the tiles: car theory
                            // uses Fill, bike theory Fill2, truck theory Fill3, bike practical
                            // Fill4, car practical Fill5 and truck practical Fill6.
                            Fill.Draw();

                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                LoadDrivingTestStatsFromFile();
                                if (HasCarTheory == false)
                                {
                                    landingPageState = LandingPageStates.CarTheory;
                                }
                            }
                        }

                        if (IsMouseInRect(MousePos, topLeft5, bottomRight5))
                        {
                            Fill3.Draw();

                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                LoadDrivingTestStatsFromFile();
                                // Truck theory is gated first on the car license and then on truck
                                // theory not being held yet. A click with HasCarDrivingLicense
                                // false does nothing beyond the stats reload.
                                if (HasCarDrivingLicense == true)
                                {
                                    if (HasTruckTheory == false)
                                    {
                                        landingPageState = LandingPageStates.TruckTheory;
                                    }
                                }

                            }
                        }

                        if (IsMouseInRect(MousePos, topLeft4, bottomRight4))
                        {
                            Fill4.Draw();

                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                LoadDrivingTestStatsFromFile();
                                // The bike practical opens only with theory held and the license
                                // not held. This tile also sets bikePracticalTheoryState to
                                // CloseLanding itself; the BikePractical case sets it again on the
                                // next frame while bikePracticalActive is still false.
                                if (HasBikeDrivingLicense == false && HasBikeTheory == true)
                                {
                                    landingPageState = LandingPageStates.BikePractical;
                                    bikePracticalTheoryState = BikePracticalTheoryStates.CloseLanding;
                                }
                            }
                        }
                        if (IsMouseInRect(MousePos, topLeft3, bottomRight3))
                        {
                            Fill5.Draw();

                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                LoadDrivingTestStatsFromFile();
                                // The car practical needs car theory and no car license. The
                                // CarPractical case then resets carPracticalTheoryState and raises
                                // carPracticleActive, which turns off the forced cursor at the top
                                // of this method from the frame after that.
                                if (HasCarDrivingLicense == false && HasCarTheory == true)
                                {
                                    landingPageState = LandingPageStates.CarPractical;
                                }

                            }
                        }
                        if (IsMouseInRect(MousePos, topLeft6, bottomRight6))
                        {
                            Fill6.Draw();

                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                LoadDrivingTestStatsFromFile();
                                // The truck practical needs truck theory and no truck license;
                                // HasCarDrivingLicense is not rechecked here.
                                if (HasTruckDrivingLicense == false && HasTruckTheory == true)
                                {

                                    landingPageState = LandingPageStates.TruckPractical;
                                }

                            }
                        }
                        Vector2 topLeft7 = new Vector2(1869f / 1920f, 10f / 1080f);
                        // Close button in the top-right corner, pixels 1869–1903 across and 10–46
                        // down. Every theory pass and fail page uses the same box later.
                        Vector2 bottomRight7 = new Vector2(1903f / 1920f, 46f / 1080f);

                        if (IsMouseInRect(MousePos, topLeft7, bottomRight7))
                        {
                            if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                            {
                                // Closing resets the theory state that this method shares between
                                // pages: the score, the three answer flags and the three theory
                                // active flags. It also puts landingPageState back to LandingPage
                                // for the next visit, leaves the court house and gives control
                                // back to the player. The practical active flags are left as they
                                // are.
                                ShowingLicensePage = false;
                                correctTheoryAnswers = 0;
                                drawAnswer1 = false;
                                drawAnswer2 = false;
                                drawAnswer3 = false;
                                landingPageState = LandingPageStates.LandingPage;
                                bikeTheoryActive = false;
                                carTheoryActive = false;
                                truckTheoryActive = false;
                                atCourtHouse = false;
                                // wantUIToHide is cleared only if it is set; the effect is the
                                // same as writing false without the check.
                                if(wantUIToHide == true)
                                {
                                    wantUIToHide = false;
                                }
                                Game.Player.SetControlState(true);
                                Game.Player.IgnoredByEveryone = false;
                            }
                        }
                        break;

                    // Each of the six test cases acts once per attempt. On the first frame its
                    // active flag is false, so the sub-state is set to CloseLanding and the flag
                    // is raised. On later frames the flag is true and the case does nothing while
                    // the test's own block does the work. landingPageState stays on the test,
                    // which keeps the landing page hidden until some later path sets it back to
                    // LandingPage.
                    case LandingPageStates.CarTheory:

                        if(carTheoryActive == false)
                        {
                            carTheoryState = CarTheoryStates.CloseLanding;
                            carTheoryActive = true;
                        }
                        break;
                    case LandingPageStates.BikeTheory:
                        if (bikeTheoryActive == false)
                        {
                            bikeTheoryState = BikeTheoryStates.CloseLanding;
                            bikeTheoryActive = true;
                        }
                        break;
                    case LandingPageStates.TruckTheory:
                        if (truckTheoryActive == false)
                        {
                            truckTheoryState = TruckTheoryStates.CloseLanding;
                            truckTheoryActive = true;
                        }
                        break;
                    // Raising carPracticleActive here stops the cursor being forced at the top of
                    // this method from the next frame. CloseLanding then prepares the drive.
                    case LandingPageStates.CarPractical:
                        if (carPracticleActive == false)
                        {
                            carPracticalTheoryState = CarPracticalTheoryStates.CloseLanding;
                            carPracticleActive = true;
                        }
                        break;
                    case LandingPageStates.BikePractical:
                        if (bikePracticalActive == false)
                        {
                            bikePracticalTheoryState = BikePracticalTheoryStates.CloseLanding;
                            bikePracticalActive = true;
                        }
                        break;
                    case LandingPageStates.TruckPractical:
                        if (truckPracticalActive == false)
                        {
                            truckPracticalTheoryState = TruckPracticalTheoryStates.CloseLanding;
                            truckPracticalActive = true;
                        }
                        break;
                }

                // While ShowingLicensePage is true, any fresh click anywhere writes the current
                // cursor fractions through vectors, formatted as a Vector2 constructor expression,
                // and saves it. This includes clicks that also hit a tile. Because this runs after
                // the switch, a click on the close button, which clears ShowingLicensePage, does
                // not reach this write.
                if (ShowingLicensePage == true)
                {
                    if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                    {

                        vectors.SetValue("", $"new Vector2({MouseX}f,{MouseY}f);", "");
                        vectors.Save();

                    }

                }

                // theory Active
                if (carTheoryActive == true)
                {
                    // Car theory block, entered on every frame while carTheoryActive is true. The
                    // cursor is requested and the replay-toggle control disabled on each of those
                    // frames, because both calls last only for the frame they are made in.
                    Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
                    Game.DisableControlThisFrame(GTA.Control.ReplayToggletime);
                    // The block raises wantUIToHide whenever it finds it false. In the
                    // CloseLanding step just below it is cleared again, so on that one frame it
                    // ends false. From the first Page1 frame this line sets it true, and it stays
                    // true for the rest of the car theory.
                    if(wantUIToHide == false)
                    {
                        wantUIToHide = true;
                    }

                    // carTheoryState runs CloseLanding, then Page1 to Page5, then PassPage or
                    // FailPage. Each page shows three questions with four options. Picking an
                    // option only records it, and the Next button scores the page and moves on.
                    // There is no way back to an earlier page, so a page's answers can only be
                    // changed before Next is accepted on it.
                    switch (carTheoryState)
                    {
                        case CarTheoryStates.CloseLanding:
                            if (wantUIToHide == true)
                            {
                                wantUIToHide = false;
                            }

                            // Reset step for a fresh attempt. The running score and the three
                            // answer flags are cleared so nothing from an earlier attempt carries
                            // into Page1, and ShowingLicensePage is cleared. The state moves to
                            // Page1 in this same frame, and nothing is drawn on this frame.
                            correctTheoryAnswers = 0;
                            ShowingLicensePage = false;
                            drawAnswer1 = false;
                            drawAnswer2 = false;
                            drawAnswer3 = false;
                            carTheoryState = CarTheoryStates.Page1;
                            break;

                        case CarTheoryStates.Page1:
                            // CarPage1 to CarPage5 are separate page images. The option boxes and
                            // the Next button are identical on every page, so the pages differ
                            // only in the image drawn and the answer key checked when Next is
                            // pressed.
                            CarPage1.Draw();

                            // Twelve option boxes sit in one column at the left edge, x about
                            // 69–107 pixels. Despite the names, the first four boxes (y 213–401)
                            // are the four options of question 1, the next four (y 510–696) are
                            // question 2 and the last four (y 797–987) are question 3.
                            // AnswerNPage1 and AnswerNPage2 are two boxes next to each other
                            // vertically, not two pages.
                            Vector2 topLeftAnswer1Page1 = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page1 = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page2 = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page2 = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page1 = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page1 = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page2 = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page2 = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page1 = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page1 = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page2 = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page2 = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page1 = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page1 = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page2 = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page2 = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page1 = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page1 = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page2 = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page2 = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page1 = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page1 = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page2 = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page2 = new Vector2(106f / 1920f, 987f / 1080f);

                            // Clicking one of question 1's four boxes marks the question as
                            // answered through drawAnswer1 and passes its option number, 1 to 4,
                            // to SetTickQuestion1. The scoring below compares selectedAnswer1,
                            // which this method only ever resets to 0. The chosen option therefore
                            // reaches the score only through SetTickQuestion1.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page1, bottomRightAnswer1Page1))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page2, bottomRightAnswer1Page2))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page1, bottomRightAnswer2Page1))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page2, bottomRightAnswer2Page2))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            // Question 2 uses the middle group of four boxes and calls
                            // SetTickQuestion2 with the same 1–4 numbering. drawAnswer2 turns true
                            // on the first click and stays true until Next is accepted or the test
                            // is reset.
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page1, bottomRightAnswer3Page1))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page2, bottomRightAnswer3Page2))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page1, bottomRightAnswer4Page1))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page2, bottomRightAnswer4Page2))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            // Question 3 uses the bottom group of four boxes and feeds
                            // SetTickQuestion3 and drawAnswer3 in the same way.
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page1, bottomRightAnswer5Page1))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page2, bottomRightAnswer5Page2))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page1, bottomRightAnswer6Page1))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page2, bottomRightAnswer6Page2))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            // The answer fills are drawn after the option clicks have been
                            // handled, so a fill appears on the same frame as the click that
                            // answers its question. Each is drawn whenever its flag is set; this
                            // method does not set their position.
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }
                            
                            // Next button in the bottom-right corner, pixels 1674–1888 across and
                            // 991–1056 down. All five pages of all three theory tests use this
                            // same rectangle, and it does not overlap any option box, so one click
                            // cannot both answer a question and turn the page.
                            Vector2 topLeftNext2P1 = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P1 = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P1, bottomRightNext2P1))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    // Next is ignored until all three questions on the page are
                                    // answered. A click while any drawAnswer flag is false leaves
                                    // the state, score and selections unchanged.
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Car page 1 key: question 1 option 1, question 2 option
                                        // 2, question 3 option 4. Each match adds one to
                                        // correctTheoryAnswers, so a page adds 0 to 3. For
                                        // example, choosing 1, 3 and 4 adds two.
                                        if (selectedAnswer1 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 4)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        // Clearing the selections and answer flags here starts the
                                        // next page with no fills drawn and with Next disabled
                                        // until all three new questions are answered.
                                        // correctTheoryAnswers is kept, because it adds up over
                                        // all five pages.
                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;

                                        carTheoryState = CarTheoryStates.Page2;
                                    }

                                }
                            }

                            break;

                        case CarTheoryStates.Page2:
                            // Car page 2 uses exactly the same option and Next rectangles as page
                            // 1; only the image and the answer key differ.
                            CarPage2.Draw();

                            Vector2 topLeftAnswer1Page21 = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page21 = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page22 = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page22 = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page21 = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page21 = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page22 = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page22 = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page21 = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page21 = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page22 = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page22 = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page21 = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page21 = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page22 = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page22 = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page21 = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page21 = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page22 = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page22 = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page21 = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page21 = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page22 = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page22 = new Vector2(106f / 1920f, 987f / 1080f);

                            // Option clicks on page 2 go through the same SetTickQuestion1 to 3
                            // calls as page 1. Page 1's Next cleared the answer flags, so all
                            // three questions have to be answered again before Next works. Worked
                            // hit test: a cursor at (0.05, 0.21) is 96 by 227 pixels, inside the
                            // first box (74–107 by 213–248), so it selects option 1 of question 1.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page21, bottomRightAnswer1Page21))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }
                            // A click between two boxes, for example at y 255 pixels (between 248
                            // and 263), falls in no rectangle and records nothing.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page22, bottomRightAnswer1Page22))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer2Page21, bottomRightAnswer2Page21))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer2Page22, bottomRightAnswer2Page22))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page21, bottomRightAnswer3Page21))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page22, bottomRightAnswer3Page22))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer4Page21, bottomRightAnswer4Page21))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer4Page22, bottomRightAnswer4Page22))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page21, bottomRightAnswer5Page21))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page22, bottomRightAnswer5Page22))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page21, bottomRightAnswer6Page21))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page22, bottomRightAnswer6Page22))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            // The fills are drawn before the Next check below. On the frame Next
                            // is accepted, the fills still show once, and the new page appears
                            // empty from the next frame.
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P2 = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P2 = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P2, bottomRightNext2P2))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // Same all-answered guard as page 1: a Next click with any
                                    // question unanswered is ignored.
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Car page 2 key: 2, 4, 1. With page 1 already scored,
                                        // correctTheoryAnswers now lies between 0 and 6. For
                                        // example, three right on page 1 and one here leaves it at
                                        // 4.
                                        if (selectedAnswer1 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 4)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        // Page 3 follows with the same layout. The running score
                                        // is not shown to the player until the final page.
                                        carTheoryState = CarTheoryStates.Page3;
                                    }

                                }
                            }
                            break;

                        case CarTheoryStates.Page3:
                            CarPage3.Draw();

                            // Page 3 rebuilds the same twelve rectangles under its own names with
                            // the same values as page 1. A layout change has to be made in every
                            // copy: five pages in each of three tests, fifteen in all.
                            Vector2 topLeftAnswer1Page31 = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page31 = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page32 = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page32 = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page31 = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page31 = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page32 = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page32 = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page31 = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page31 = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page32 = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page32 = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page31 = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page31 = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page32 = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page32 = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page31 = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page31 = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page32 = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page32 = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page31 = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page31 = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page32 = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page32 = new Vector2(106f / 1920f, 987f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page31, bottomRightAnswer1Page31))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page32, bottomRightAnswer1Page32))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page31, bottomRightAnswer2Page31))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page32, bottomRightAnswer2Page32))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page31, bottomRightAnswer3Page31))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page32, bottomRightAnswer3Page32))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page31, bottomRightAnswer4Page31))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page32, bottomRightAnswer4Page32))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page31, bottomRightAnswer5Page31))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page32, bottomRightAnswer5Page32))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page31, bottomRightAnswer6Page31))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page32, bottomRightAnswer6Page32))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            // As on the earlier pages, the fills depend only on the drawAnswer
                            // flags, which CloseLanding and each accepted Next clear, so fills
                            // never carry over from one page to the next.
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            // The Next rectangle is rebuilt under a page-specific name with the
                            // same pixel corners as on every other page.
                            Vector2 topLeftNext2P3 = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P3 = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P3, bottomRightNext2P3))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // Scoring happens only on the frame of an accepted Next click,
                                    // so hovering over or clicking options never changes
                                    // correctTheoryAnswers by itself.
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Car page 3 key: 2, 2, 1. After three pages the total
                                        // lies between 0 and 9.
                                        if (selectedAnswer1 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        carTheoryState = CarTheoryStates.Page4;
                                    }

                                }
                            }


                            break;

                        case CarTheoryStates.Page4:
                            // Car page 4, handled like the earlier pages, with its own key checked
                            // at Next.
                            CarPage4.Draw();

                            Vector2 topLeftAnswer1Page41 = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page41 = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page42 = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page42 = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page41 = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page41 = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page42 = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page42 = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page41 = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page41 = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page42 = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page42 = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page41 = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page41 = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page42 = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page42 = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page41 = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page41 = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page42 = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page42 = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page41 = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page41 = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page42 = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page42 = new Vector2(106f / 1920f, 987f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page41, bottomRightAnswer1Page41))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page42, bottomRightAnswer1Page42))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page41, bottomRightAnswer2Page41))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page42, bottomRightAnswer2Page42))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page41, bottomRightAnswer3Page41))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page42, bottomRightAnswer3Page42))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page41, bottomRightAnswer4Page41))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page42, bottomRightAnswer4Page42))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page41, bottomRightAnswer5Page41))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page42, bottomRightAnswer5Page42))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page41, bottomRightAnswer6Page41))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page42, bottomRightAnswer6Page42))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P4 = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P4 = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P4, bottomRightNext2P4))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Car page 4 key: 1, 4, 1. The total now lies between 0
                                        // and 12. The pass mark of 12 is applied only after page
                                        // 5, so a player on 9 here still passes only by getting
                                        // all three page-5 questions right.
                                        if (selectedAnswer1 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 4)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        carTheoryState = CarTheoryStates.Page5;
                                    }

                                }
                            }
                            break;

                        case CarTheoryStates.Page5:
                            // Car page 5 is the last page. Its Next click scores the page and then
                            // decides pass or fail instead of moving to another page.
                            CarPage5.Draw();

                            Vector2 topLeftAnswer1Page51 = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page51 = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page52 = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page52 = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page51 = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page51 = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page52 = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page52 = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page51 = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page51 = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page52 = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page52 = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page51 = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page51 = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page52 = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page52 = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page51 = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page51 = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page52 = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page52 = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page51 = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page51 = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page52 = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page52 = new Vector2(106f / 1920f, 987f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page51, bottomRightAnswer1Page51))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page52, bottomRightAnswer1Page52))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page51, bottomRightAnswer2Page51))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page52, bottomRightAnswer2Page52))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page51, bottomRightAnswer3Page51))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page52, bottomRightAnswer3Page52))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page51, bottomRightAnswer4Page51))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page52, bottomRightAnswer4Page52))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page51, bottomRightAnswer5Page51))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page52, bottomRightAnswer5Page52))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page51, bottomRightAnswer6Page51))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page52, bottomRightAnswer6Page52))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P5 = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P5 = new Vector2(1888f / 1920f, 1056f / 1080f);
                            if (IsMouseInRect(MousePos, topLeftNext2P5, bottomRightNext2P5))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // Same all-answered guard before the final scoring.
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Car page 5 key: 3, 2, 4. This brings the maximum to 15:
                                        // five pages of three questions.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 4)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;

                                        // The score text is set from correctTheoryAnswers before
                                        // the counter is zeroed below. The result page therefore
                                        // shows the final total even though the counter itself is
                                        // back at 0 while that page is drawn.
                                        ScoreTextTheory.Text = $"{correctTheoryAnswers}";

                                        // Passing needs at least 12 of 15. For example, page
                                        // scores of 3, 2, 3, 2 and 2 total 12 and go to PassPage,
                                        // while 3, 3, 2, 2 and 1 total 11 and go to FailPage. The
                                        // counter is zeroed on both branches, and CloseLanding
                                        // zeroes it again at the start of the next attempt.
                                        if (correctTheoryAnswers >= 12)
                                        {
                                            correctTheoryAnswers = 0;
                                            carTheoryState = CarTheoryStates.PassPage;
                                        }
                                        else
                                        {
                                            correctTheoryAnswers = 0;
                                            carTheoryState = CarTheoryStates.FailPage;
                                        }
                                       
                                    }

                                }
                            }
                            break;
                        case CarTheoryStates.FailPage:
                            // The fail page draws the score text set on the final Next click, then
                            // the shared FailPage element that the bike and truck tests also use.
                            ScoreTextTheory.Draw();
                            FailPage.Draw();
                            // Same close box as the landing page, top right, 1869–1903 by 10–46
                            // pixels.
                            Vector2 topLeftCourtClose = new Vector2(1869f / 1920f, 10f / 1080f);
                            Vector2 bottomRightCourtClose = new Vector2(1903f / 1920f, 46f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftCourtClose, bottomRightCourtClose))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // Leaving the fail page returns to the landing page without
                                    // setting HasCarTheory and without saving. ShowingLicensePage
                                    // is set true here, which is why the landing page's one-time
                                    // control block does not run. All three theory active flags
                                    // are cleared, so the car theory block stops from the next
                                    // frame, and clicking the tile again restarts at CloseLanding.
                                    ShowingLicensePage = true;
                                    correctTheoryAnswers = 0;
                                    drawAnswer1 = false;
                                    drawAnswer2 = false;
                                    drawAnswer3 = false;
                                    landingPageState = LandingPageStates.LandingPage;
                                    carTheoryActive = false;
                                    bikeTheoryActive = false;
                                    truckTheoryActive = false;
                                }
                            }

                            break;
                        case CarTheoryStates.PassPage:
                            ScoreTextTheory.Draw();
                            PassPage.Draw();
                            // PassPage is shared with the bike and truck theory tests, and so is
                            // ScoreTextTheory.
                            Vector2 topLeftCourtClose2 = new Vector2(1869f / 1920f, 10f / 1080f);
                            Vector2 bottomRightCourtClose2 = new Vector2(1903f / 1920f, 46f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftCourtClose2, bottomRightCourtClose2))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // Leaving the pass page does the same resets as the fail page,
                                    // then sets HasCarTheory and calls SaveDrivingTestStats. From
                                    // the next landing-page frame the completed label shows and
                                    // the car practical tile opens. atCourtHouse is written true
                                    // although it is already true, since this block only runs
                                    // inside the court-house branch.
                                    ShowingLicensePage = true;
                                    correctTheoryAnswers = 0;
                                    drawAnswer1 = false;
                                    drawAnswer2 = false;
                                    drawAnswer3 = false;
                                    landingPageState = LandingPageStates.LandingPage;
                                    carTheoryActive = false;
                                    bikeTheoryActive = false;
                                    truckTheoryActive = false;
                                    atCourtHouse = true;
                                    HasCarTheory = true;
                                    SaveDrivingTestStats();
                                }
                            }
                            break;

					}
                }

                if (bikeTheoryActive == true)
                {
                    // Bike theory block. It uses the same rectangles, paging, all-answered guard
                    // and 12-of-15 pass mark as the car theory. Only the page images, the answer
                    // keys and the handling of wantUIToHide differ.
                    Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
                    Game.DisableControlThisFrame(GTA.Control.ReplayToggletime);



                    switch (bikeTheoryState)
                    {
                        case BikeTheoryStates.CloseLanding:
                            // Unlike the car CloseLanding, this step sets wantUIToHide to true.
                            // The bike block has no per-frame write of the flag above its switch,
                            // so it is set once here and left alone for the rest of the bike
                            // theory.
                            if (wantUIToHide== false)
                            {
                                wantUIToHide = true;
                            }

                            correctTheoryAnswers = 0;
                            ShowingLicensePage = false;
                            drawAnswer1 = false;
                            drawAnswer2 = false;
                            drawAnswer3 = false;
                            bikeTheoryState = BikeTheoryStates.Page1;
                            break;

                        case BikeTheoryStates.Page1:
                            // BikePage is the first bike page image; the next four pages use
                            // BikePage2 to BikePage5.
                            BikePage.Draw();

                            // The same twelve option boxes as the car pages, grouped four per
                            // question from top to bottom, with B added to the names.
                            Vector2 topLeftAnswer1Page1B = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page1B = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page2B = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page2B = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page1B = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page1B = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page2B = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page2B = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page1B = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page1B = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page2B = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page2B = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page1B = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page1B = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page2B = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page2B = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page1B = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page1B = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page2B = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page2B = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page1B = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page1B = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page2B = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page2B = new Vector2(106f / 1920f, 987f / 1080f);

                            // Bike options feed the same SetTickQuestion1 to 3 calls and
                            // drawAnswer flags as the car test, so the two tests share this
                            // selection state. The CloseLanding reset is what keeps one attempt
                            // from affecting another.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page1B, bottomRightAnswer1Page1B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page2B, bottomRightAnswer1Page2B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page1B, bottomRightAnswer2Page1B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page2B, bottomRightAnswer2Page2B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page1B, bottomRightAnswer3Page1B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page2B, bottomRightAnswer3Page2B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page1B, bottomRightAnswer4Page1B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page2B, bottomRightAnswer4Page2B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page1B, bottomRightAnswer5Page1B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page2B, bottomRightAnswer5Page2B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page1B, bottomRightAnswer6Page1B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page2B, bottomRightAnswer6Page2B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            // Fills for the bike pages come from the same FillSmall1 to FillSmall3
                            // elements as the car pages.
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            // Same Next rectangle as every other theory page.
                            Vector2 topLeftNext2P1B = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P1B= new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P1B, bottomRightNext2P1B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Bike page 1 key: 3, 3, 3. For example, choosing 3, 1 and
                                        // 3 adds two.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        bikeTheoryState = BikeTheoryStates.Page2;
                                    }

                                }
                            }

                            break;

                        case BikeTheoryStates.Page2:
                            // Bike page 2, the same layout, with the key checked at its Next.
                            BikePage2.Draw();

                            Vector2 topLeftAnswer1Page21B = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page21B = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page22B = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page22B = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page21B = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page21B = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page22B = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page22B = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page21B = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page21B = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page22B = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page22B = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page21B = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page21B = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page22B = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page22B = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page21B = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page21B = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page22B = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page22B = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page21B = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page21B = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page22B = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page22B = new Vector2(106f / 1920f, 987f / 1080f);

                            // Each click block pairs a hover test with a just-pressed test, so an
                            // option is taken only on the frame the button goes down with the
                            // cursor inside that box.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page21B, bottomRightAnswer1Page21B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page22B, bottomRightAnswer1Page22B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer2Page21B, bottomRightAnswer2Page21B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer2Page22B, bottomRightAnswer2Page22B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page21B, bottomRightAnswer3Page21B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page22B, bottomRightAnswer3Page22B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer4Page21B, bottomRightAnswer4Page21B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer4Page22B, bottomRightAnswer4Page22B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page21B, bottomRightAnswer5Page21B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page22B, bottomRightAnswer5Page22B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page21B, bottomRightAnswer6Page21B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page22B, bottomRightAnswer6Page22B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P2B = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P2B = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P2B, bottomRightNext2P2B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Bike page 2 key: 3, 2, 3. The possible running total is
                                        // now 6.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        bikeTheoryState = BikeTheoryStates.Page3;
                                    }

                                }
                            }
                            break;

                        case BikeTheoryStates.Page3:
                            // Bike page 3 image. The handling below is unchanged from page 2.
                            BikePage3.Draw();

                            Vector2 topLeftAnswer1Page31B = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page31B = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page32B = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page32B = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page31B = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page31B = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page32B = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page32B = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page31B = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page31B = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page32B = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page32B = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page31B = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page31B = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page32B = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page32B = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page31B = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page31B = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page32B = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page32B = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page31B = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page31B = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page32B = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page32B = new Vector2(106f / 1920f, 987f / 1080f);

                            // The option blocks are tested top to bottom. Because no two boxes
                            // overlap, at most one SetTickQuestion call happens per click.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page31B, bottomRightAnswer1Page31B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page32B, bottomRightAnswer1Page32B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer2Page31B, bottomRightAnswer2Page31B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer2Page32B, bottomRightAnswer2Page32B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page31B, bottomRightAnswer3Page31B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer3Page32B, bottomRightAnswer3Page32B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer4Page31B, bottomRightAnswer4Page31B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer4Page32B, bottomRightAnswer4Page32B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page31B, bottomRightAnswer5Page31B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page32B, bottomRightAnswer5Page32B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page31B, bottomRightAnswer6Page31B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page32B, bottomRightAnswer6Page32B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P3B = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P3B = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P3B, bottomRightNext2P3B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Bike page 3 key: 3, 3, 3, the same as page 1. The total
                                        // may now reach 9.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        bikeTheoryState = BikeTheoryStates.Page4;
                                    }

                                }
                            }


                            break;

                        case BikeTheoryStates.Page4:
                            // Bike page 4 image.
                            BikePage4.Draw();

                            Vector2 topLeftAnswer1Page41B = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page41B = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page42B = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page42B = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page41B = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page41B = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page42B = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page42B = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page41B = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page41B = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page42B = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page42B = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page41B = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page41B = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page42B = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page42B = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page41B = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page41B = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page42B = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page42B = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page41B = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page41B = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page42B = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page42B = new Vector2(106f / 1920f, 987f / 1080f);

                            // As before, answering a question a second time sets its drawAnswer
                            // flag again and makes another SetTickQuestion call with the new
                            // option.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page41B, bottomRightAnswer1Page41B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page42B, bottomRightAnswer1Page42B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page41B, bottomRightAnswer2Page41B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page42B, bottomRightAnswer2Page42B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page41B, bottomRightAnswer3Page41B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page42B, bottomRightAnswer3Page42B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page41B, bottomRightAnswer4Page41B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page42B, bottomRightAnswer4Page42B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page41B, bottomRightAnswer5Page41B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page42B, bottomRightAnswer5Page42B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page41B, bottomRightAnswer6Page41B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page42B, bottomRightAnswer6Page42B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P4B = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P4B = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P4B, bottomRightNext2P4B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Bike page 4 key: 3, 3, 3 again. The maximum so far is
                                        // 12.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        bikeTheoryState = BikeTheoryStates.Page5;
                                    }

                                }
                            }
                            break;

                        case BikeTheoryStates.Page5:
                            // Bike page 5 is the last page. Next here scores the page and then
                            // picks PassPage or FailPage.
                            BikePage5.Draw();

                            Vector2 topLeftAnswer1Page51B = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page51B = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page52B = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page52B = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page51B = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page51B = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page52B = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page52B = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page51B = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page51B = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page52B = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page52B = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page51B = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page51B = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page52B = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page52B = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page51B = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page51B = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page52B = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page52B = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page51B = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page51B = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page52B = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page52B = new Vector2(106f / 1920f, 987f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page51B, bottomRightAnswer1Page51B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page52B, bottomRightAnswer1Page52B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page51B, bottomRightAnswer2Page51B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page52B, bottomRightAnswer2Page52B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page51B, bottomRightAnswer3Page51B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page52B, bottomRightAnswer3Page52B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page51B, bottomRightAnswer4Page51B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page52B, bottomRightAnswer4Page52B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page51B, bottomRightAnswer5Page51B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page52B, bottomRightAnswer5Page52B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page51B, bottomRightAnswer6Page51B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page52B, bottomRightAnswer6Page52B))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P5B = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P5B = new Vector2(1888f / 1920f, 1056f / 1080f);
                            if (IsMouseInRect(MousePos, topLeftNext2P5B, bottomRightNext2P5B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Bike page 5 key: 2, 3, 3. Over the whole bike test,
                                        // option 3 is correct for 13 of the 15 questions; the
                                        // other two are page 2 question 2 and page 5 question 1,
                                        // both option 2.
                                        if (selectedAnswer1 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;

                                        // The score text is set before the counter is reset, as in
                                        // the car test, so the result page shows the total.
                                        ScoreTextTheory.Text = $"{correctTheoryAnswers}";

                                        // Same pass mark of 12 of 15: three wrong answers leave 12
                                        // and pass, four wrong answers leave 11 and fail.
                                        if (correctTheoryAnswers >= 12)
                                        {
                                            correctTheoryAnswers = 0;
                                            bikeTheoryState = BikeTheoryStates.PassPage;
                                        }
                                        else
                                        {
                                            correctTheoryAnswers = 0;
                                            bikeTheoryState = BikeTheoryStates.FailPage;
                                        }

                                    }

                                }
                            }
                            break;
                        case BikeTheoryStates.FailPage:
                            ScoreTextTheory.Draw();
                            FailPage.Draw();

                            // Same close box as the other result pages.
                            Vector2 topLeftCourtClose3B = new Vector2(1869f / 1920f, 10f / 1080f);
                            Vector2 bottomRightCourtClose3B= new Vector2(1903f / 1920f, 46f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftCourtClose3B, bottomRightCourtClose3B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // The bike fail page clears bikeTheoryActive, returns to the
                                    // landing page and sets ShowingLicensePage. HasBikeTheory
                                    // stays false and nothing is saved.
                                    ShowingLicensePage = true;
                                    correctTheoryAnswers = 0;
                                    drawAnswer1 = false;
                                    drawAnswer2 = false;
                                    drawAnswer3 = false;
                                    landingPageState = LandingPageStates.LandingPage;
                                    bikeTheoryActive = false;
                                }
                            }

                            break;
                        case BikeTheoryStates.PassPage:
                            ScoreTextTheory.Draw();
                            PassPage.Draw();
                            Vector2 topLeftCourtClose2B = new Vector2(1869f / 1920f, 10f / 1080f);
                            Vector2 bottomRightCourtClose2B = new Vector2(1903f / 1920f, 46f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftCourtClose2B, bottomRightCourtClose2B))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // On a pass, HasBikeTheory is set and saved. This opens the
                                    // bike practical tile, which needs bike theory and no bike
                                    // license, from the next landing-page frame.
                                    ShowingLicensePage = true;
                                    correctTheoryAnswers = 0;
                                    drawAnswer1 = false;
                                    drawAnswer2 = false;
                                    drawAnswer3 = false;
                                    landingPageState = LandingPageStates.LandingPage;
                                    bikeTheoryActive = false;
                                    HasBikeTheory = true;
                                    SaveDrivingTestStats();
                                }
                            }
                            break;
                    }
                }

                if (truckTheoryActive == true)
                {
                    // Truck theory block. It uses the same rectangles, paging and 12-of-15 pass
                    // mark; here one TruckPage element serves all five pages by swapping its
                    // texture name.
                    Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
                    Game.DisableControlThisFrame(GTA.Control.ReplayToggletime);

                    switch (truckTheoryState)
                    {
                        case TruckTheoryStates.CloseLanding:
                            // Like the bike CloseLanding, this step sets wantUIToHide true once;
                            // the truck block has no per-frame write of the flag.
                            if (wantUIToHide == false)
                            {
                                wantUIToHide = true;
                            }

                            correctTheoryAnswers = 0;
                            ShowingLicensePage = false;
                            drawAnswer1 = false;
                            drawAnswer2 = false;
                            drawAnswer3 = false;
                            truckTheoryState = TruckTheoryStates.Page1;
                            break;

                        case TruckTheoryStates.Page1:
                            // TruckPage.Texture is switched to the page-1 name only when it
                            // differs, so the assignment happens once on entering the page.
                            // Without this line the element would keep whatever page texture the
                            // previous attempt ended on, since one element serves all five pages.
                            if (TruckPage.Texture != "TruckPage1")
                            {
                                TruckPage.Texture = "TruckPage1";
                            }
                            TruckPage.Draw();

                            // The usual twelve option boxes, with C added to the names.
                            Vector2 topLeftAnswer1Page1C = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page1C = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page2C = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page2C = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page1C = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page1C = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page2C = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page2C = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page1C = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page1C = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page2C = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page2C = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page1C = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page1C = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page2C = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page2C = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page1C = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page1C = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page2C = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page2C = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page1C = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page1C = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page2C = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page2C = new Vector2(106f / 1920f, 987f / 1080f);

                            // Option clicks, answer flags and fills work exactly as on the car and
                            // bike pages.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page1C, bottomRightAnswer1Page1C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page2C, bottomRightAnswer1Page2C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page1C, bottomRightAnswer2Page1C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page2C, bottomRightAnswer2Page2C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page1C, bottomRightAnswer3Page1C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page2C, bottomRightAnswer3Page2C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page1C, bottomRightAnswer4Page1C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page2C, bottomRightAnswer4Page2C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page1C, bottomRightAnswer5Page1C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page2C, bottomRightAnswer5Page2C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page1C, bottomRightAnswer6Page1C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page2C, bottomRightAnswer6Page2C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            // Same Next rectangle as every other theory page.
                            Vector2 topLeftNext2P1C = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P1C = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P1C, bottomRightNext2P1C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Truck page 1 key: 1, 3, 3.
                                        if (selectedAnswer1 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        truckTheoryState = TruckTheoryStates.Page2;
                                    }

                                }
                            }

                            break;

                        case TruckTheoryStates.Page2:
                            // The texture is swapped to the page-2 name. The check means TruckPage
                            // changes once per page change, not on every frame.
                            if (TruckPage.Texture != "TruckPage2")
                            {
                                TruckPage.Texture = "TruckPage2";
                            }
                            TruckPage.Draw();

                            Vector2 topLeftAnswer1Page21C = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page21C = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page22C = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page22C = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page21C = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page21C = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page22C = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page22C = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page21C = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page21C = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page22C = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page22C = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page21C = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page21C = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page22C = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page22C = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page21C = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page21C = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page22C = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page22C = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page21C = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page21C = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page22C = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page22C = new Vector2(106f / 1920f, 987f / 1080f);

                            // Click handling is the same as on truck page 1; the answer flags were
                            // cleared by page 1's Next.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page21C, bottomRightAnswer1Page21C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page22C, bottomRightAnswer1Page22C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page21C, bottomRightAnswer2Page21C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page22C, bottomRightAnswer2Page22C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page21C, bottomRightAnswer3Page21C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page22C, bottomRightAnswer3Page22C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page21C, bottomRightAnswer4Page21C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page22C, bottomRightAnswer4Page22C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page21C, bottomRightAnswer5Page21C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page22C, bottomRightAnswer5Page22C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page21C, bottomRightAnswer6Page21C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page22C, bottomRightAnswer6Page22C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P2C = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P2C = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P2C, bottomRightNext2P2C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Truck page 2 key: 1, 1, 2. The running maximum is now 6.
                                        if (selectedAnswer1 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        truckTheoryState = TruckTheoryStates.Page3;
                                    }

                                }
                            }
                            break;

                        case TruckTheoryStates.Page3:
                            // Page-3 texture, set once on entering the page.
                            if (TruckPage.Texture != "TruckPage3")
                            {
                                TruckPage.Texture = "TruckPage3";
                            }
                            TruckPage.Draw();

                            Vector2 topLeftAnswer1Page31C = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page31C = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page32C = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page32C = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page31C = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page31C = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page32C = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page32C = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page31C = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page31C = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page32C = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page32C = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page31C = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page31C = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page32C = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page32C = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page31C = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page31C = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page32C = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page32C = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page31C = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page31C = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page32C = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page32C = new Vector2(106f / 1920f, 987f / 1080f);

                            // Option clicks for truck page 3.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page31C, bottomRightAnswer1Page31C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page32C, bottomRightAnswer1Page32C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page31C, bottomRightAnswer2Page31C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page32C, bottomRightAnswer2Page32C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page31C, bottomRightAnswer3Page31C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page32C, bottomRightAnswer3Page32C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page31C, bottomRightAnswer4Page31C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page32C, bottomRightAnswer4Page32C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page31C, bottomRightAnswer5Page31C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page32C, bottomRightAnswer5Page32C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page31C, bottomRightAnswer6Page31C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page32C, bottomRightAnswer6Page32C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P3C = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P3C = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P3C, bottomRightNext2P3C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Truck page 3 key: 3, 4, 1. The running maximum is now 9.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 4)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        truckTheoryState = TruckTheoryStates.Page4;
                                    }

                                }
                            }
                            break;

                        case TruckTheoryStates.Page4:
                            // Page-4 texture.
                            if (TruckPage.Texture != "TruckPage4")
                            {
                                TruckPage.Texture = "TruckPage4";
                            }
                            TruckPage.Draw();

                            Vector2 topLeftAnswer1Page41C = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page41C = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page42C = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page42C = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page41C = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page41C = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page42C = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page42C = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page41C = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page41C = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page42C = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page42C = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page41C = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page41C = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page42C = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page42C = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page41C = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page41C = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page42C = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page42C = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page41C = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page41C = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page42C = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page42C = new Vector2(106f / 1920f, 987f / 1080f);

                            // Option clicks for truck page 4.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page41C, bottomRightAnswer1Page41C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page42C, bottomRightAnswer1Page42C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page41C, bottomRightAnswer2Page41C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page42C, bottomRightAnswer2Page42C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page41C, bottomRightAnswer3Page41C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page42C, bottomRightAnswer3Page42C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page41C, bottomRightAnswer4Page41C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page42C, bottomRightAnswer4Page42C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page41C, bottomRightAnswer5Page41C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page42C, bottomRightAnswer5Page42C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page41C, bottomRightAnswer6Page41C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page42C, bottomRightAnswer6Page42C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }
                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P4C = new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P4C = new Vector2(1888f / 1920f, 1056f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftNext2P4C, bottomRightNext2P4C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Truck page 4 key: 3, 4, 3. The running maximum is now
                                        // 12.
                                        if (selectedAnswer1 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 4)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;
                                        truckTheoryState = TruckTheoryStates.Page5;
                                    }

                                }
                            }
                            break;

                        case TruckTheoryStates.Page5:
                            // Page-5 texture, the last truck page.
                            if (TruckPage.Texture != "TruckPage5")
                            {
                                TruckPage.Texture = "TruckPage5";
                            }
                            TruckPage.Draw();

                            Vector2 topLeftAnswer1Page51C = new Vector2(74f / 1920f, 213f / 1080f);
                            Vector2 bottomRightAnswer1Page51C = new Vector2(107f / 1920f, 248f / 1080f);

                            Vector2 topLeftAnswer1Page52C = new Vector2(75f / 1920f, 263f / 1080f);
                            Vector2 bottomRightAnswer1Page52C = new Vector2(107f / 1920f, 298f / 1080f);

                            Vector2 topLeftAnswer2Page51C = new Vector2(73f / 1920f, 316f / 1080f);
                            Vector2 bottomRightAnswer2Page51C = new Vector2(106f / 1920f, 350f / 1080f);

                            Vector2 topLeftAnswer2Page52C = new Vector2(73f / 1920f, 364f / 1080f);
                            Vector2 bottomRightAnswer2Page52C = new Vector2(107f / 1920f, 401f / 1080f);


                            Vector2 topLeftAnswer3Page51C = new Vector2(72f / 1920f, 510f / 1080f);
                            Vector2 bottomRightAnswer3Page51C = new Vector2(107f / 1920f, 540f / 1080f);

                            Vector2 topLeftAnswer3Page52C = new Vector2(74f / 1920f, 558f / 1080f);
                            Vector2 bottomRightAnswer3Page52C = new Vector2(106f / 1920f, 594f / 1080f);

                            Vector2 topLeftAnswer4Page51C = new Vector2(73f / 1920f, 609f / 1080f);
                            Vector2 bottomRightAnswer4Page51C = new Vector2(106f / 1920f, 647f / 1080f);

                            Vector2 topLeftAnswer4Page52C = new Vector2(74f / 1920f, 660f / 1080f);
                            Vector2 bottomRightAnswer4Page52C = new Vector2(106f / 1920f, 696f / 1080f);


                            Vector2 topLeftAnswer5Page51C = new Vector2(69f / 1920f, 797f / 1080f);
                            Vector2 bottomRightAnswer5Page51C = new Vector2(105f / 1920f, 834f / 1080f);

                            Vector2 topLeftAnswer5Page52C = new Vector2(74f / 1920f, 851f / 1080f);
                            Vector2 bottomRightAnswer5Page52C = new Vector2(106f / 1920f, 886f / 1080f);

                            Vector2 topLeftAnswer6Page51C = new Vector2(74f / 1920f, 901f / 1080f);
                            Vector2 bottomRightAnswer6Page51C = new Vector2(107f / 1920f, 937f / 1080f);

                            Vector2 topLeftAnswer6Page52C = new Vector2(74f / 1920f, 953f / 1080f);
                            Vector2 bottomRightAnswer6Page52C = new Vector2(106f / 1920f, 987f / 1080f);

                            // Option clicks for the final truck page.
                            if (IsMouseInRect(MousePos, topLeftAnswer1Page51C, bottomRightAnswer1Page51C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(1);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer1Page52C, bottomRightAnswer1Page52C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(2);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page51C, bottomRightAnswer2Page51C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(3);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer2Page52C, bottomRightAnswer2Page52C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer1 = true;
                                    SetTickQuestion1(4);

                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page51C, bottomRightAnswer3Page51C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(1);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer3Page52C, bottomRightAnswer3Page52C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(2);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page51C, bottomRightAnswer4Page51C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer4Page52C, bottomRightAnswer4Page52C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    drawAnswer2 = true;
                                    SetTickQuestion2(4);
                                }
                            }



                            if (IsMouseInRect(MousePos, topLeftAnswer5Page51C, bottomRightAnswer5Page51C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(1);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer5Page52C, bottomRightAnswer5Page52C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(2);
                                }
                            }
                            if (IsMouseInRect(MousePos, topLeftAnswer6Page51C, bottomRightAnswer6Page51C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(3);
                                }
                            }

                            if (IsMouseInRect(MousePos, topLeftAnswer6Page52C, bottomRightAnswer6Page52C))
                            {

                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {

                                    drawAnswer3 = true;
                                    SetTickQuestion3(4);
                                }
                            }

                            if (drawAnswer1)
                            {
                                FillSmall1.Draw();
                            }

                            if (drawAnswer2)
                            {
                                FillSmall2.Draw();
                            }

                            if (drawAnswer3)
                            {
                                FillSmall3.Draw();
                            }

                            Vector2 topLeftNext2P5C= new Vector2(1674f / 1920f, 991f / 1080f);
                            Vector2 bottomRightNext2P5C= new Vector2(1888f / 1920f, 1056f / 1080f);
                            if (IsMouseInRect(MousePos, topLeftNext2P5C, bottomRightNext2P5C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    if (drawAnswer1 == true && drawAnswer2 == true && drawAnswer3 == true)
                                    {
                                        // Truck page 5 key: 2, 1, 3, bringing the possible total
                                        // to 15.
                                        if (selectedAnswer1 == 2)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        if (selectedAnswer2 == 1)
                                        {
                                            correctTheoryAnswers++;
                                        }


                                        if (selectedAnswer3 == 3)
                                        {
                                            correctTheoryAnswers++;
                                        }

                                        selectedAnswer1 = 0;
                                        selectedAnswer2 = 0;
                                        selectedAnswer3 = 0;
                                        drawAnswer1 = false;
                                        drawAnswer2 = false;
                                        drawAnswer3 = false;

                                        ScoreTextTheory.Text = $"{correctTheoryAnswers}";

                                        // Same pass rule of at least 12. For example, two wrong
                                        // answers on page 2 and one on page 5 leave 12 and pass.
                                        if (correctTheoryAnswers >= 12)
                                        {
                                            correctTheoryAnswers = 0;
                                            truckTheoryState = TruckTheoryStates.PassPage;
                                        }
                                        else
                                        {
                                            correctTheoryAnswers = 0;
                                            truckTheoryState = TruckTheoryStates.FailPage;
                                        }

                                    }

                                }
                            }
                            break;
                        case TruckTheoryStates.FailPage:
                            ScoreTextTheory.Draw();
                            FailPage.Draw();
                            Vector2 topLeftCourtClose7C = new Vector2(1869f / 1920f, 10f / 1080f);
                            Vector2 bottomRightCourtClose7C = new Vector2(1903f / 1920f, 46f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftCourtClose7C, bottomRightCourtClose7C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // The truck fail page returns to the landing page with all
                                    // three theory flags cleared. HasTruckTheory stays false and
                                    // nothing is saved.
                                    ShowingLicensePage = true;
                                    correctTheoryAnswers = 0;
                                    drawAnswer1 = false;
                                    drawAnswer2 = false;
                                    drawAnswer3 = false;
                                    landingPageState = LandingPageStates.LandingPage;
                                    bikeTheoryActive = false;
                                    carTheoryActive = false;
                                    truckTheoryActive = false;
                                }
                            }
                            break;
                        case TruckTheoryStates.PassPage:
                            ScoreTextTheory.Draw();
                            PassPage.Draw();
                            Vector2 topLeftCourtClose6C = new Vector2(1869f / 1920f, 10f / 1080f);
                            Vector2 bottomRightCourtClose6C = new Vector2(1903f / 1920f, 46f / 1080f);

                            if (IsMouseInRect(MousePos, topLeftCourtClose6C, bottomRightCourtClose6C))
                            {
                                if (Game.IsControlJustPressed(Control.VehicleMouseControlOverride))
                                {
                                    // A truck pass sets HasTruckTheory and saves. The landing page
                                    // then shows the completed label and opens the truck practical
                                    // tile, which needs truck theory and no truck license.
                                    ShowingLicensePage = true;
                                    correctTheoryAnswers = 0;
                                    drawAnswer1 = false;
                                    drawAnswer2 = false;
                                    drawAnswer3 = false;
                                    landingPageState = LandingPageStates.LandingPage;
                                    bikeTheoryActive = false;
                                    carTheoryActive = false;
                                    truckTheoryActive = false;
                                    HasTruckTheory = true;
                                    SaveDrivingTestStats();
                                }
                            }
                            break;
                    }
                }

                if (carPracticleActive == true)
                {
                    // Car practical test. carPracticalTheoryState moves through CloseLanding,
                    // Spawn, Enter, StartTheEngine, UseTheHorn and PullOff, then stays in Drive.
                    // In Drive, curCheckpointl steps through the route, the reverse park and the
                    // final park. The landing page is not drawn during any of this, and the cursor
                    // is not forced while carPracticleActive is true.
                    switch (carPracticalTheoryState)
                    {
                        case CarPracticalTheoryStates.CloseLanding:
                            // The practical reset clears wantUIToHide and ShowingLicensePage,
                            // starts the route at checkpoint 1 and zeroes FailsAtTest, which
                            // counts faults over the whole drive.
                            if (wantUIToHide == true)
                            {
                                wantUIToHide = false;
                            }
                            ShowingLicensePage = false;
                            curCheckpointl = 1;
                            FailsAtTest = 0;

                            carPracticalTheoryState = CarPracticalTheoryStates.Spawn;
                            break;

                        case CarPracticalTheoryStates.Spawn:
                            // HideAllBlips runs before the test blips are created; the pass path
                            // in step 26 calls ShowAllBlips again.
                            HideAllBlips();
                            // The test car is created by model hash at a fixed spot and heading
                            // outside the court house. It gets a fixed plate text and a named blip
                            // and is made invincible.
                            carTestVehicle = World.CreateVehicle(-741120335, new Vector3(-488.7778f, -252.1177f, 35.1846f), 112.8991f);
                            carTestVehicle.Mods.LicensePlate = "PSRP DMV";
                            carTestVehicle.AddBlip();
                            carTestVehicle.AttachedBlip.Sprite = BlipSprite.GetawayCar;
                            carTestVehicle.AttachedBlip.Name = "Test Vehicle";
                            carTestVehicle.IsInvincible = true;
                            // SET_VEHICLE_ENGINE_ON with false turns the engine off. The
                            // StartTheEngine step depends on this, since it waits for
                            // IsEngineRunning to become true.
                            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, carTestVehicle, false, true, true);

                            // The examiner ped is created at the car's own position and put
                            // straight into the passenger seat. It blocks permanent events and
                            // damage, cannot be targeted, joins the player's relationship group
                            // and is invincible. The player is made invincible for the test as
                            // well.
                            dmvTestPed = World.CreatePed(115168927, new Vector3(-488.7778f, -252.1177f, 35.1846f), 112.8991f);
                            dmvTestPed.SetIntoVehicle(carTestVehicle, GTA.VehicleSeat.Passenger);
                            dmvTestPed.BlockPermanentEvents= true;
                            dmvTestPed.BlocksAnyDamageButHasReactions = true;
                            dmvTestPed.CanBeTargetted = false;
                            dmvTestPed.RelationshipGroup=Game.Player.Character.RelationshipGroup;
                            dmvTestPed.IsInvincible = true;
                            Game.Player.IsInvincible = true;

                            carPracticalTheoryState = CarPracticalTheoryStates.Enter;
                            break;

                        case CarPracticalTheoryStates.Enter:
                            // DrawMarker is this class's helper. It is given a point 0.3 above the
                            // car's AbovePosition and called on every frame while the step waits
                            // for the player.
                            DrawMarker(0, (carTestVehicle.AbovePosition + new Vector3(0, 0, 0.3f)), 1, 0, 255, 255, 255, true, true);
                            GTA.UI.Screen.ShowSubtitle("Enter the marked vehicle", 2500);

                            // The step moves on as soon as the player is in carTestVehicle,
                            // whatever the seat, and the examiner greets the player.
                            if (Game.Player.Character.IsInVehicle(carTestVehicle) == true)
                            {
                                dmvTestPed.PlayAmbientSpeech("GENERIC_HI");
                                carPracticalTheoryState = CarPracticalTheoryStates.StartTheEngine;
                            }
                            break;
                        case CarPracticalTheoryStates.StartTheEngine:
                            // The engine step disables the exit control each frame so the player
                            // cannot leave the car. It waits until IsEngineRunning is true while
                            // the player is inside, then turns the radio off and moves on.
                            GTA.UI.Screen.ShowSubtitle("Can you turn demonstrate how you turn on the vehicle please", 2500);
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);
                            if (Game.Player.Character.IsInVehicle(carTestVehicle) == true)
                            {
                                if(carTestVehicle.IsEngineRunning == true)
                                {
                                    carTestVehicle.RadioStation = GTA.RadioStation.RadioOff;
                                    dmvTestPed.PlayAmbientSpeech("GENERIC_THANKS", SpeechModifier.AllowRepeat);
                                    carPracticalTheoryState = CarPracticalTheoryStates.UseTheHorn;
                                }
                            }
                            break;
                        case CarPracticalTheoryStates.UseTheHorn:
                            GTA.UI.Screen.ShowSubtitle("Can you turn demonstrate how you use the horn please", 2500);
                            // Accelerate and brake are disabled as well as exit, so the car cannot
                            // move until the horn has been used.
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);


                            Game.DisableControlThisFrame(GTA.Control.VehicleAccelerate);
                            Game.DisableControlThisFrame(GTA.Control.VehicleBrake);
                            if (Game.Player.Character.IsInVehicle(carTestVehicle) == true)
                            {
                                // Using the horn moves on to PullOff and creates the route's first
                                // checkpoint and blip. activeCheckpoint and targetBlipPractical
                                // are created only here; the Drive switch moves them every frame
                                // instead of creating new ones, so case 1 replaces these
                                // coordinates on the first Drive frame.
                                if(carTestVehicle.IsHornActive == true)
                                {
                                    dmvTestPed.PlayAmbientSpeech("GENERIC_THANKS", SpeechModifier.AllowRepeat);
                                    carPracticalTheoryState = CarPracticalTheoryStates.PullOff;
                                    activeCheckpoint = World.CreateCheckpoint(CheckpointIcon.Standard, new Vector3(-547.3895f, -287.8028f, 34.71938f), new Vector3(-618.1588f, -321.237f, 34.20361f), 3, Color.WhiteSmoke);
                                    targetBlipPractical = World.CreateBlip(new Vector3(-547.3895f, -287.8028f, 34.71938f));
                                }
                            }
                            break;

                        case CarPracticalTheoryStates.PullOff:

                            GTA.UI.Screen.ShowSubtitle("Okay when you are ready, please pull off and follow the guided route", 2500);
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);
                            // A speed of 0.2 or more starts the drive. The seatbelt is checked
                            // only on that frame: if wearingSeatbelt is false, a fault is counted
                            // and a help text is shown.
                            if (carTestVehicle.Speed >= 0.2f)
                            {
                                carPracticalTheoryState = CarPracticalTheoryStates.Drive;

                                if(wearingSeatbelt == false)
                                {
                                    FailsAtTest++;
                                    GTA.UI.Screen.ShowHelpText("Forgot your seatbelt", -1);
                                }


                            }
                            break;

                        case CarPracticalTheoryStates.Drive:

                            // Drive runs every frame for the rest of the car test. The subtitle
                            // shows the current checkpoint number and speedlimit, a field this
                            // method only reads.
                            GTA.UI.Screen.ShowSubtitle($"Follow the guided route while obeying traffic laws + {curCheckpointl}~n~~b~Road Speed Limit: {speedlimit} ", 2500);
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);

                            // Progress is measured from the player character, not the car, to
                            // activeCheckpoint's position, within 1.5 units. The switch below
                            // moves the checkpoint to the next point in the same frame, so the
                            // counter normally moves on once per point.
                            if (Game.Player.Character.Position.DistanceTo(activeCheckpoint.Position) <= 1.5f)
                            {
                                // Checkpoint 13 is left out of the distance advance; there the
                                // reverse-park check after the switch moves the counter to 14.
                                // Checkpoint 5 moves on like any other. Case 21 puts the
                                // checkpoint on the parking bay, and reaching it makes the counter
                                // 22, which has no case, so the checkpoint stays put. On the next
                                // frame the player is still there, so the 22 branch deletes the
                                // checkpoint and blip and jumps to 25.
                                if (curCheckpointl != 13)
                                {
                                    if(curCheckpointl == 5)
                                    {
                                        curCheckpointl++;
                                    }
                                    else if(curCheckpointl == 22)
                                    {
                                        activeCheckpoint.Delete();
                                        targetBlipPractical.Delete();
                                        curCheckpointl = 25;
                                    }
                                    else
                                    {
                                        curCheckpointl++;
                                    }
                                }


                            }

                            // Each frame the switch writes the checkpoint for the current number.
                            // Position is the point to reach and TargetPosition is the next point,
                            // so the checkpoint's arrow points ahead, and the blip follows
                            // Position. The route runs 1 to 12, reverse-parks at 13 and comes back
                            // through 14 to 20; 21 is the parking bay, whose target is the same as
                            // its position.
                            switch (curCheckpointl)
                            {
                                case 1:
                                    activeCheckpoint.Position = new Vector3(-548.7697f, -283.0146f, 34.18212f);
                                    activeCheckpoint.TargetPosition = new Vector3(-569.5927f, -272.116f, 34.20216f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 2:
                                    activeCheckpoint.Position = new Vector3(-569.5927f, -272.116f, 34.20216f);
                                    activeCheckpoint.TargetPosition = new Vector3(-610.5166f, -201.7336f, 36.28256f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 3:
                                    activeCheckpoint.Position = new Vector3(-610.5166f, -201.7336f, 36.78256f);
                                    activeCheckpoint.TargetPosition = new Vector3(-650.2948f, -134.3663f, 36.72258f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 4:
                                    activeCheckpoint.Position = new Vector3(-650.2948f, -134.3663f, 36.72258f);
                                    activeCheckpoint.TargetPosition = new Vector3(-679.6241f, -81.92477f, 36.71856f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 5:
                                    activeCheckpoint.Position = new Vector3(-679.6241f, -81.92477f, 36.71856f);
                                    activeCheckpoint.TargetPosition = new Vector3(-655.7381f, -60.32289f, 38.58721f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 6:
                                    activeCheckpoint.Position = new Vector3(-655.7381f, -60.32289f, 38.58721f);
                                    activeCheckpoint.TargetPosition = new Vector3(-590.1952f, -59.70395f, 41.01317f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 7:
                                    activeCheckpoint.Position = new Vector3(-590.1952f, -59.70395f, 41.01317f);
                                    activeCheckpoint.TargetPosition = new Vector3(-556.9274f, -42.80429f, 41.5455f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 8:
                                    activeCheckpoint.Position = new Vector3(-556.9274f, -42.80429f, 41.5455f);
                                    activeCheckpoint.TargetPosition = new Vector3(-507.1717f, -6.194192f, 43.74122f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 9:
                                    activeCheckpoint.Position = new Vector3(-507.1717f, -6.194192f, 43.74122f);
                                    activeCheckpoint.TargetPosition = new Vector3(-412.3861f, -10.58677f, 45.70216f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 10:
                                    activeCheckpoint.Position = new Vector3(-412.3861f, -10.58677f, 45.70216f);
                                    activeCheckpoint.TargetPosition = new Vector3(-401.5356f, -36.1645f, 45.49619f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 11:
                                    activeCheckpoint.Position = new Vector3(-401.5356f, -36.1645f, 45.49619f);
                                    activeCheckpoint.TargetPosition = new Vector3(-396.9332f, -64.0488f, 43.69438f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 12:
                                    activeCheckpoint.Position = new Vector3(-396.9332f, -64.0488f, 43.69438f);
                                    activeCheckpoint.TargetPosition = new Vector3(-365.8753f, -100.0687f, 41.66602f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 13:
                                    // Case 13 also shows the reverse-park subtitle, later in the
                                    // frame than the Drive subtitle. The bay check itself comes
                                    // after the switch.
                                    GTA.UI.Screen.ShowSubtitle("Reverse Park in the marked bay", 2500);
                                    activeCheckpoint.Position = new Vector3(-365.8753f, -100.0687f, 41.66602f);
                                    activeCheckpoint.TargetPosition = new Vector3(-374.6291f, -74.37437f, 44.667f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 14:
                                    activeCheckpoint.Position = new Vector3(-374.6291f, -74.37437f, 44.667f);
                                    activeCheckpoint.TargetPosition = new Vector3(-416.3131f, -62.31709f, 42.7729f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 15:
                                    activeCheckpoint.Position = new Vector3(-416.3131f, -62.31709f, 42.7729f);
                                    activeCheckpoint.TargetPosition = new Vector3(-497.1353f, -120.5605f, 38.02532f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 16:
                                    activeCheckpoint.Position = new Vector3(-497.1353f, -120.5605f, 38.02532f);
                                    activeCheckpoint.TargetPosition = new Vector3(-594.0719f, -165.6309f, 37.05224f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 17:
                                    activeCheckpoint.Position = new Vector3(-594.0719f, -165.6309f, 37.05224f);
                                    activeCheckpoint.TargetPosition = new Vector3(-615.2688f, -204.4131f, 36.33852f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 18:
                                    activeCheckpoint.Position = new Vector3(-615.2688f, -204.4131f, 36.33852f);
                                    activeCheckpoint.TargetPosition = new Vector3(-573.3906f, -277.6135f, 34.22471f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 19:
                                    activeCheckpoint.Position = new Vector3(-573.3906f, -277.6135f, 34.22471f);
                                    activeCheckpoint.TargetPosition = new Vector3(-533.0443f, -287.1175f, 34.31515f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 20:
                                    activeCheckpoint.Position = new Vector3(-533.0443f, -287.1175f, 34.31515f);
                                    activeCheckpoint.TargetPosition = new Vector3(-490.2481f, -253.0533f, 34.66573f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 21:
                                    activeCheckpoint.Position = new Vector3(-490.2481f, -253.0533f, 34.66573f);
                                    activeCheckpoint.TargetPosition = new Vector3(-490.2481f, -253.0533f, 34.66573f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;
                                    break;
                                case 25:
                                    // Final parking step, reached through 22. Within 15 units of
                                    // the bay, the heading is graded and drawn as a coloured
                                    // marker. Green is 290–295 or 108–114, two ranges about 180
                                    // degrees apart, so the car may face either way along the bay.
                                    // Yellow covers the neighbouring bands 275–289.9, 296–310,
                                    // 92–107.9 and 115–140, and anything else is red. Only green,
                                    // with the car within 1 unit and nearly stopped, finishes the
                                    // drive.
                                    Screen.ShowSubtitle("Park up in the spot correctly", 2500);
                                    if (carTestVehicle.Position.DistanceTo(new Vector3(-490.2481f, -253.0533f, 35.16573f)) <= 15f)
                                    {
                                        if ((carTestVehicle.Heading >= 290f && carTestVehicle.Heading <= 295f) || (carTestVehicle.Heading >= 108f && carTestVehicle.Heading <= 114f))
                                        {
                                            World.DrawMarker(MarkerType.HorizontalBars, new Vector3(-490.2481f, -253.0533f, 34.66573f), new Vector3(240f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(2.5f, 3.5f, 3f), Color.Green);
                                            if (carTestVehicle.Position.DistanceTo(new Vector3(-490.2481f, -253.0533f, 35.16573f)) <= 1f)
                                            {
                                                // A speed of 0.1 or less counts as stopped. For
                                                // example, heading 111, 0.6 units from the bay point
                                                // and speed 0.05 finishes; the same spot at heading
                                                // 100 draws yellow and does not.
                                                if (carTestVehicle.Speed <= .1)
                                                {
                                                    // endTestTimer marks the start of the 8000 ms
                                                    // certificate display in step 26. The player name is
                                                    // read once here from the persistent settings and
                                                    // written onto the certificate text; the ?? keeps
                                                    // Text from being set to null.
                                                    endTestTimer = Game.GameTime;

                                                    string name2 = UltimateConfig.GetValue<string>("Persistent Settings", "Player Name", "");
                                                    PassCertificateName.Text = name2 ?? "";

                                                    curCheckpointl = 26;
                                                }
                                            }
                                        }
                                        else if ((carTestVehicle.Heading <= 289.9f && carTestVehicle.Heading >= 275f) || (carTestVehicle.Heading >= 296f && carTestVehicle.Heading <= 310f) || (carTestVehicle.Heading <= 107.9f && carTestVehicle.Heading >= 92f) || (carTestVehicle.Heading >= 115f && carTestVehicle.Heading <= 140f))
                                        {
                                            World.DrawMarker(MarkerType.HorizontalBars, new Vector3(-490.2481f, -253.0533f, 34.66573f), new Vector3(240f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(2.5f, 3.5f, 3f), Color.Yellow);

                                        }
                                        else
                                        {
                                            World.DrawMarker(MarkerType.HorizontalBars, new Vector3(-490.2481f, -253.0533f, 34.66573f), new Vector3(240f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(2.5f, 3.5f, 3f), Color.Red);

                                        }




                                    }
                                    break;

                                case 26:
                                    // Step 26 blocks all player input each frame while the car
                                    // pass certificate and the name are drawn.
                                    Game.DisableAllControlsThisFrame();

                                    CarPassCertificate.Draw();
                                    PassCertificateName.Draw();

                                    // Once 8000 ms of game time have passed since endTestTimer,
                                    // the car, examiner, checkpoint and blip are deleted and
                                    // nulled. The player is moved to the court-house entry point
                                    // and the court-house, theory and page flags are cleared.
                                    // HasCarDrivingLicense is set and saved. For example,
                                    // endTestTimer 120000 means cleanup on the first frame where
                                    // GameTime reaches 128000.
                                    if (Game.GameTime >= (endTestTimer + 8000))
                                    {
                                        if (carTestVehicle != null)
                                        {
                                            carTestVehicle.Delete();
                                            carTestVehicle = null;
                                        }
                                        if (dmvTestPed != null)
                                        {
                                            dmvTestPed.Delete();
                                            dmvTestPed = null;
                                        }
                                        if (activeCheckpoint != null)
                                        {
                                            activeCheckpoint.Delete();
                                            activeCheckpoint = null;
                                        }
                                        if (targetBlipPractical != null)
                                        {
                                            targetBlipPractical.Delete();
                                            targetBlipPractical = null;
                                        }


                                        // Clearing carPracticleActive ends this block from the
                                        // next frame, and clearing atCourtHouse sends the method
                                        // back to the entry-marker branch at the bottom.
                                        // landingPageState stays on CarPractical until the entry
                                        // prompt sets it to LandingPage on the next visit.
                                        carPracticleActive = false;
                                        Game.Player.Character.Position = new Vector3(-544.5625f, -204.2463f, 38.21581f);
                                        Game.Player.IsInvincible = false;
                                        atCourtHouse = false;
                                        bikeTheoryActive = false;
                                        carTheoryActive = false;
                                        truckTheoryActive = false;
                                        ShowingLicensePage = false;
                                        HasCarDrivingLicense = true;
                                        FailsAtTest = 0;
                                        SaveDrivingTestStats();
                                        Game.Player.IgnoredByEveryone = false;
                                        Game.Player.IsInvincible = false;
                                        ShowAllBlips();

                                    }
                                    break;
                            }
                            // Reverse-park check, run after the switch on every frame the counter
                            // is 13. Within 15 units of the bay it grades the heading: green for
                            // 338–340.5, yellow for 305–337.9 or 341–375, red otherwise. Only
                            // green, with the car within 1 unit and at speed 0.1 or less, moves on
                            // to 14. For example, heading 339, 0.8 units away and stopped moves
                            // on; heading 330 shows yellow and waits.
                            if (curCheckpointl == 13)
                            {
                                if (carTestVehicle.Position.DistanceTo(new Vector3(-365.8753f, -100.0687f, 45.16602f)) <= 15f)
                                {
                                    if (carTestVehicle.Heading >= 338f && carTestVehicle.Heading <= 340.5f)
                                    {
                                        World.DrawMarker(MarkerType.HorizontalBars, new Vector3(-365.8753f, -100.0687f, 44.56602f), new Vector3(37.5f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(2.5f, 3.5f, 3f), Color.Green);
                                        if (carTestVehicle.Position.DistanceTo(new Vector3(-365.8753f, -100.0687f, 44.56602f)) <= 1f)
                                        {
                                            if (carTestVehicle.Speed <= .1)
                                            {
                                                curCheckpointl = 14;
                                            }
                                        }
                                    }
                                    else if ((carTestVehicle.Heading <= 337.9f && carTestVehicle.Heading >= 305f) || (carTestVehicle.Heading >= 341f && carTestVehicle.Heading <= 375f))
                                    {
                                        World.DrawMarker(MarkerType.HorizontalBars, new Vector3(-365.8753f, -100.0687f, 44.56602f), new Vector3(37.5f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(2.5f, 3.5f, 3f), Color.Yellow);
                                    }
                                    else
                                    {
                                        World.DrawMarker(MarkerType.HorizontalBars, new Vector3(-365.8753f, -100.0687f, 44.56602f), new Vector3(37.5f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(2.5f, 3.5f, 3f), Color.Red);
                                    }
                                }
                            }

                            // Stop check while driving to checkpoint 5. Within 4 units of a fixed
                            // point near it, a speed of 25 or more counts one fault; speed is a
                            // field this method only reads. failedToStopPractical latches, so the
                            // fault is counted once, not once per frame spent inside the radius.
                            if (curCheckpointl == 5)
                            {
                                if (carTestVehicle.Position.DistanceTo(new Vector3(-678.7155f, -83.23857f, 37.22078f)) <= 4f)
                                {
                                    if (speed >= 25f)
                                    {
                                        if (failedToStopPractical == false)
                                        {
                                            failedToStopPractical = true;
                                            FailsAtTest++;
                                        }
                                    }
                                }
                            }

                            // The latch is cleared when the counter reaches 6, so the stop check
                            // at checkpoint 9 can count its own fault.
                            if(curCheckpointl == 6)
                            {
                                failedToStopPractical= false;
                            }

                            // Second stop check, on the way to checkpoint 9, with the same radius,
                            // speed threshold and latch.
                            if (curCheckpointl == 9)
                            {
                                if (carTestVehicle.Position.DistanceTo(new Vector3(-523.0106f, -10.83525f, 43.8513f)) <= 4f)
                                {
                                    if (speed >= 25f)
                                    {
                                        if (failedToStopPractical == false)
                                        {
                                            failedToStopPractical = true;
                                            FailsAtTest++;
                                        }
                                    }
                                }
                            }

                            // CheckForFailsOnDrivingTests is called on every Drive frame except
                            // during step 26, the certificate display.
                            if(curCheckpointl != 26)
                            {
                                CheckForFailsOnDrivingTests();
                            }
                            break;
                    }


                  
                }

                if(bikePracticalActive == true)
                {
                    // Bike practical test. The player rides one bike while the examiner escorts on
                    // a second. Faults are counted in PullOff and Drive, and the check at the end
                    // of the Drive step ends the test as soon as FailsAtTest reaches 1.
                    switch (bikePracticalTheoryState)
                    {
                        case BikePracticalTheoryStates.CloseLanding:
                            // Same reset as the car practical: checkpoint 1 and faults zeroed.
                            if (wantUIToHide == true)
                            {
                                wantUIToHide = false;
                            }
                            ShowingLicensePage = false;
                            curCheckpointl = 1;
                            FailsAtTest = 0;
                            bikePracticalTheoryState = BikePracticalTheoryStates.Spawn;
                            break;

                        case BikePracticalTheoryStates.Spawn:
                            HideAllBlips();
                            // Both bikes use the same model hash. carTestVehicle is the player's
                            // bike, with a blip and invincible. bikeTestVehcile is the examiner's,
                            // placed about two units away with the same heading. The examiner is
                            // created at that bike's position, put in its driver seat and given a
                            // helmet.
                            carTestVehicle = World.CreateVehicle(-1670998136, new Vector3(-493.5889f, -247.0658f, 35.34507f), 251.23865f);
                            carTestVehicle.Mods.LicensePlate = "PSRP DMV";
                            carTestVehicle.AddBlip();
                            carTestVehicle.AttachedBlip.Sprite = BlipSprite.PersonalVehicleBike;
                            carTestVehicle.AttachedBlip.Name = "Test Vehicle";
                            carTestVehicle.IsInvincible = true;

                            bikeTestVehcile = World.CreateVehicle(-1670998136, new Vector3(-491.5467f, -245.8576f, 35.38454f), 251.23865f);
                            bikeTestVehcile.Mods.LicensePlate = "PSRP EXM";
                            bikeTestVehcile.IsInvincible = true;

                            // Only the player's bike has its engine turned off.
                            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, carTestVehicle, false, true, true);

                            dmvTestPed = World.CreatePed(1082572151, new Vector3(-491.5467f, -245.8576f, 35.38454f), 0f);
                            dmvTestPed.SetIntoVehicle(bikeTestVehcile, GTA.VehicleSeat.Driver);
                            dmvTestPed.BlockPermanentEvents = true;
                            dmvTestPed.BlocksAnyDamageButHasReactions = true;
                            dmvTestPed.CanBeTargetted = false;
                            dmvTestPed.RelationshipGroup = Game.Player.Character.RelationshipGroup;
                            dmvTestPed.IsInvincible = true;
                            dmvTestPed.GiveHelmet(true, HelmetPropFlags.DefaultHelmet, -1);
                            Game.Player.IsInvincible = true;
                            bikePracticalTheoryState = BikePracticalTheoryStates.Enter;
                            break;

                        case BikePracticalTheoryStates.Enter:
                            // Waits for the player to get on the marked bike. This test has no
                            // engine or horn step, so the next step is PullOff.
                            DrawMarker(0, (carTestVehicle.AbovePosition + new Vector3(0, 0, 0.3f)), 1, 0, 255, 255, 255, true, true);
                            GTA.UI.Screen.ShowSubtitle("Enter the marked vehicle", 2500);
                            if (Game.Player.Character.IsInVehicle(carTestVehicle) == true)
                            {
                                dmvTestPed.PlayAmbientSpeech("GENERIC_HI");
                                bikePracticalTheoryState = BikePracticalTheoryStates.PullOff;
                            }
                            break;
                        case BikePracticalTheoryStates.PullOff:
                            GTA.UI.Screen.ShowSubtitle("Okay when you are ready, please pull off and follow the guided route, i will follow behind", 2500);
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);
                            // The pull-off threshold is speed 5, well above the car's 0.2. The
                            // helmet is checked once, on that frame; a helmet fault ends the test
                            // on the first Drive frame, since Drive fails at one fault.
                            if (carTestVehicle.Speed >= 5f)
                            {
                                bikePracticalTheoryState = BikePracticalTheoryStates.Drive;

                                if (Game.Player.Character.IsWearingHelmet == false)
                                {
                                    FailsAtTest++;
                                    GTA.UI.Screen.ShowHelpText("Forgot your helmet", 5000);
                                }
                                // The checkpoint and blip are created at coordinates that case 1
                                // of the Drive switch overwrites on the next frame.
                                activeCheckpoint = World.CreateCheckpoint(CheckpointIcon.Standard, new Vector3(459.2774f, -1663.134f, 28.83064f), new Vector3(53.32474f, -282.2148f, 47.07643f), 3, Color.WhiteSmoke);
                                targetBlipPractical = World.CreateBlip(new Vector3(459.2774f, -1663.134f, 28.83064f));
                                targetBlipPractical.ShowRoute = true;

                                // The examiner is given the escort task once, to follow the player
                                // from behind. Drive puts the examiner back on its bike if it
                                // leaves, but does not give the task again.
                                dmvTestPed.Task.VehicleEscort(bikeTestVehcile, Game.Player.Character, VehicleEscortType.Behind, 40, VehicleDrivingFlags.SteerAroundObjects, 8.0f, 20, 20);

                            }
                            break;
                        case BikePracticalTheoryStates.Drive:

                            // The ride subtitle is not shown at 25, where the certificate is
                            // displayed.
                            if(curCheckpointl != 25)
                            {
                                GTA.UI.Screen.ShowSubtitle($"Reach each destination safely, i will follow behind~n~Don't stray far from the examiner", 2500);

                            }
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);

                            // Distance advance as on the car route, but capped below 25 and with
                            // no special cases. The switch places checkpoints for 1 to 17.
                            if (Game.Player.Character.Position.DistanceTo(activeCheckpoint.Position) <= 1.5f)
                            {

                                if (curCheckpointl < 25)
                                {
                                    curCheckpointl++;
                                }

                            }

                            // A fault is counted on every frame the two bikes are 100 units or
                            // more apart; with the fail check below, the first such frame ends the
                            // test.
                            if(bikeTestVehcile.Position.DistanceTo(carTestVehicle.Position) >= 100f)
                            {
                                FailsAtTest++;
                            }

                            if(dmvTestPed.IsSittingInVehicle(bikeTestVehcile)== false)
                            {
                                dmvTestPed.SetIntoVehicle(bikeTestVehcile , VehicleSeat.Driver);
                            }

                            // wheelieCounter rises by one each frame the front wheel is off the
                            // surface, and by one more when the rear wheel is touching. It resets
                            // as soon as the front wheel touches. With the rear down it rises by
                            // two per frame, so passing 5000 takes 2501 frames of unbroken
                            // wheelie, about 42 seconds at 60 frames per second. Passing 5000
                            // counts a fault and restarts the count.
                            if(carTestVehicle.Wheels[ScriptVehicleWheelIndex.BikeFrontWheel].IsTouchingSurface == false)
                            {
                                wheelieCounter++;
                                if(carTestVehicle.Wheels[ScriptVehicleWheelIndex.BikeRearWheel].IsTouchingSurface == true)
                                {
                                    wheelieCounter++;

                                    if (wheelieCounter > 5000)
                                    {
                                        FailsAtTest++;
                                        GTA.UI.Screen.ShowHelpText("WHEELING",200);
                                        wheelieCounter = 0;
                                    }
                                }

                            }
                            else
                            {
                                wheelieCounter = 0;
                            }

                            // Aiming while holding anything other than bare hands counts a fault
                            // on each frame it is seen.
                            if (Game.Player.Character.Weapons.Current.Hash != WeaponHash.Unarmed)
                            {
                                if(Game.Player.Character.IsAiming == true)
                                {
                                    FailsAtTest++;
                                    GTA.UI.Screen.ShowHelpText("aiming a weapon", 2000);
                                }
                            }

                            // A fault is counted on any frame where the phone task is running on
                            // the player.
                            bool phone = Function.Call<bool>(Hash.IS_PED_RUNNING_MOBILE_PHONE_TASK, Game.Player.Character);

                            if(phone == true)
                            {
                                FailsAtTest++;
                                GTA.UI.Screen.ShowHelpText("Phone Out", 2000);
                            }

                            
                            // From checkpoint 18 on, being within 15 units of the court-house
                            // finish point jumps straight to the certificate step 25, with the
                            // timer started and the name loaded. Case 17 puts the last checkpoint
                            // on that same point. Reaching it makes the counter 18 earlier in the
                            // frame, so this check fires in the same frame.
                            if(curCheckpointl >= 18 && curCheckpointl != 25)
                            {
                                if (carTestVehicle.Position.DistanceTo(new Vector3(-491.3464f, -253.2174f, 35.15738f)) <= 15f)
                                {

                                    endTestTimer = Game.GameTime;

                                    string name3 = UltimateConfig.GetValue<string>("Persistent Settings", "Player Name", "");
                                    PassCertificateName.Text = name3 ?? "";

                                    curCheckpointl = 25;

                                }
                            }

                            // As on the car route, each case rewrites the checkpoint and its blip
                            // every frame and sets ShowRoute again, so the map route keeps
                            // pointing at the current checkpoint.
                            switch (curCheckpointl)
                            {
                                case 1:
                                    activeCheckpoint.Position = new Vector3(-459.4154f, -262.558f, 34.92639f);
                                    activeCheckpoint.TargetPosition = new Vector3(-313.1f, -358.3564f, 29.03505f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 2:
                                    activeCheckpoint.Position = new Vector3(-313.1f, -358.3564f, 29.03505f);
                                    activeCheckpoint.TargetPosition = new Vector3(-268.7862f, -293.6303f, 29.61465f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 3:
                                    activeCheckpoint.Position = new Vector3(-268.7862f, -293.6303f, 29.61465f);
                                    activeCheckpoint.TargetPosition = new Vector3(-265.6248f, -114.1454f, 45.24873f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 4:
                                    activeCheckpoint.Position = new Vector3(-265.6248f, -114.1454f, 45.24873f);
                                    activeCheckpoint.TargetPosition = new Vector3(-199.0345f, -79.36595f, 50.28558f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 5:
                                    activeCheckpoint.Position = new Vector3(-199.0345f, -79.36595f, 50.28558f);
                                    activeCheckpoint.TargetPosition = new Vector3(-65.16723f, -76.23548f, 57.1752f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 6:
                                    activeCheckpoint.Position = new Vector3(-65.16723f, -76.23548f, 57.1752f);
                                    activeCheckpoint.TargetPosition = new Vector3(-155.8665f, 99.69764f, 69.49592f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 7:
                                    activeCheckpoint.Position = new Vector3(-155.8665f, 99.69764f, 69.49592f);
                                    activeCheckpoint.TargetPosition = new Vector3(-307.477f, 128.5198f, 66.77252f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 8:
                                    activeCheckpoint.Position = new Vector3(-307.477f, 128.5198f, 66.77252f);
                                    activeCheckpoint.TargetPosition = new Vector3(-393.816f, 53.00313f, 52.3637f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 9:
                                    activeCheckpoint.Position = new Vector3(-393.816f, 53.00313f, 52.3637f);
                                    activeCheckpoint.TargetPosition = new Vector3(-538.6392f, 8.56885f, 43.24621f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 10:
                                    activeCheckpoint.Position = new Vector3(-538.6392f, 8.56885f, 43.24621f);
                                    activeCheckpoint.TargetPosition = new Vector3(-566.2472f, -39.73878f, 41.7405f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 11:
                                    activeCheckpoint.Position = new Vector3(-566.2472f, -39.73878f, 41.7405f);
                                    activeCheckpoint.TargetPosition = new Vector3(-667.5229f, -56.24537f, 37.78908f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 12:
                                    activeCheckpoint.Position = new Vector3(-667.5229f, -56.24537f, 37.78908f);
                                    activeCheckpoint.TargetPosition = new Vector3(-648.8371f, -148.7966f, 36.71492f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 13:
                                    activeCheckpoint.Position = new Vector3(-648.8371f, -148.7966f, 36.71492f);
                                    activeCheckpoint.TargetPosition = new Vector3(-682.7256f, -209.2514f, 36.14147f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 14:
                                    activeCheckpoint.Position = new Vector3(-682.7256f, -209.2514f, 36.14147f);
                                    activeCheckpoint.TargetPosition = new Vector3(-644.5797f, -323.3081f, 33.86253f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 15:
                                    activeCheckpoint.Position = new Vector3(-644.5797f, -323.3081f, 33.86253f);
                                    activeCheckpoint.TargetPosition = new Vector3(-515.075f, -280.5312f, 34.46934f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 16:
                                    activeCheckpoint.Position = new Vector3(-515.075f, -280.5312f, 34.46934f);
                                    activeCheckpoint.TargetPosition = new Vector3(-491.3464f, -253.2174f, 35.15738f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 17:
                                    activeCheckpoint.Position = new Vector3(-491.3464f, -253.2174f, 35.15738f);
                                    activeCheckpoint.TargetPosition = new Vector3(-491.3464f, -253.2174f, 35.15738f);
                                    targetBlipPractical.Position = activeCheckpoint.Position;

                                    targetBlipPractical.ShowRoute = true;

                                    break;
                                case 18:
                                    // Case 18 only restarts endTestTimer. It runs only on a frame
                                    // where the shortcut above did not move the counter to 25.
                                    endTestTimer = Game.GameTime;
                                    break;
                                case 25:

                                    // Certificate step: input is blocked while the bike
                                    // certificate and name are drawn. After 8000 ms of game time
                                    // the test objects are removed as in the car pass, and
                                    // HasBikeDrivingLicense is set and saved.
                                    Game.DisableAllControlsThisFrame();

                                    BikePassCertificate.Draw();
                                    PassCertificateName.Draw();

                                    if (Game.GameTime >= (endTestTimer + 8000))
                                    {
                                        if (carTestVehicle != null)
                                        {
                                            carTestVehicle.Delete();
                                            carTestVehicle = null;
                                        }
                                        if (dmvTestPed != null)
                                        {
                                            dmvTestPed.Delete();
                                            dmvTestPed = null;
                                        }
                                        if (activeCheckpoint != null)
                                        {
                                            activeCheckpoint.Delete();
                                            activeCheckpoint = null;
                                        }
                                        if (targetBlipPractical != null)
                                        {
                                            targetBlipPractical.Delete();
                                            targetBlipPractical = null;
                                        }

                                        bikePracticalActive = false;
                                        Game.Player.Character.Position = new Vector3(-544.5625f, -204.2463f, 38.21581f);
                                        Game.Player.IsInvincible = false;
                                        atCourtHouse = false;
                                        bikeTheoryActive = false;
                                        carTheoryActive = false;
                                        truckTheoryActive = false;
                                        ShowingLicensePage = false;
                                        HasBikeDrivingLicense = true;
                                        FailsAtTest = 0;
                                        SaveDrivingTestStats();
                                        Game.Player.IgnoredByEveryone = false;
                                        Game.Player.IsInvincible = false;
                                        ShowAllBlips();

                                    }
                                    break;
                            }

                            // Bike fail path, checked on every Drive frame after the switch; one
                            // fault is enough. It deletes both bikes, the examiner, the checkpoint
                            // and the blip, zeroes FailsAtTest, moves the player to the
                            // court-house entry, clears the court-house and theory flags and shows
                            // a failure subtitle. No license flag is set and nothing is saved.
                            if(FailsAtTest >= 1)
                            {
                                if (carTestVehicle != null)
                                {
                                    carTestVehicle.Delete();
                                    carTestVehicle = null;
                                }
                                if (dmvTestPed != null)
                                {
                                    dmvTestPed.Delete();
                                    dmvTestPed = null;
                                }
                                if(bikeTestVehcile != null)
                                {
                                    bikeTestVehcile.Delete();
                                    bikeTestVehcile = null;
                                }
                                if (activeCheckpoint != null)
                                {
                                    activeCheckpoint.Delete();
                                    activeCheckpoint = null;
                                }
                                if (targetBlipPractical != null)
                                {
                                    targetBlipPractical.Delete();
                                    targetBlipPractical = null;
                                }

                                FailsAtTest = 0;
                                Game.Player.Character.Position = new Vector3(-544.5625f, -204.2463f, 38.21581f);
                                atCourtHouse = false;
                                carPracticleActive = false;
                                bikeTheoryActive = false;
                                carTheoryActive = false;
                                truckTheoryActive = false;
                                ShowingLicensePage = false;
                                Game.Player.IgnoredByEveryone = false;
                                Game.Player.IsInvincible = false;
                                GTA.UI.Screen.ShowSubtitle("You failed the bike test", 5000);
                                ShowAllBlips();
                            }
                            break;
                    }
                }

                if(truckPracticalActive == true)
                {
                    // Truck practical test. The player drives a truck, hooks up a trailer, drives
                    // to a distant destination and reverse-parks the trailer. Instead of counting
                    // faults, the test fails on damage.
                    switch (truckPracticalTheoryState)
                    {
                        case TruckPracticalTheoryStates.CloseLanding:
                            if (wantUIToHide == true)
                            {
                                wantUIToHide = false;
                            }
                            // Same reset as the other practicals.
                            ShowingLicensePage = false;
                            curCheckpointl = 1;
                            FailsAtTest = 0;
                            truckPracticalTheoryState = TruckPracticalTheoryStates.Spawn;
                            break;

                        case TruckPracticalTheoryStates.Spawn:
                            HideAllBlips();

                            // The truck and trailer are spawned by model hash at fixed spots away
                            // from the court house, and the player is moved next to the truck at
                            // the end of this step. The examiner is created at the court-house
                            // coordinates and placed straight into the truck's passenger seat.
                            // Neither vehicle is made invincible; the test is scored on their
                            // health below.
                            carTestVehicle = World.CreateVehicle(1518533038, new Vector3(-1127.025f, -2180.977f, 13.49643f), 132.2953f);
                            carTestVehicle.Mods.LicensePlate = "PSRP DMV";
                            carTestVehicle.AddBlip();
                            carTestVehicle.AttachedBlip.Sprite = BlipSprite.Truck;
                            carTestVehicle.AttachedBlip.Name = "Test Vehicle";
                            bikeTestVehcile = World.CreateVehicle(-2140210194, new Vector3(-1188.178f, -2150.641f, 13.4419f), 134.0824f);
                            bikeTestVehcile.Mods.LicensePlate = "PSRP EXM";
                            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, carTestVehicle, false, true, true);

                            dmvTestPed = World.CreatePed(718836251, new Vector3(-491.5467f, -245.8576f, 35.38454f), 0f);
                            dmvTestPed.SetIntoVehicle(carTestVehicle, GTA.VehicleSeat.Passenger);
                            dmvTestPed.BlockPermanentEvents = true;
                            dmvTestPed.BlocksAnyDamageButHasReactions = true;
                            dmvTestPed.CanBeTargetted = false;
                            dmvTestPed.RelationshipGroup = Game.Player.Character.RelationshipGroup;
                            dmvTestPed.IsInvincible = true;
                            Game.Player.IsInvincible = true;

                            truckPracticalTheoryState = TruckPracticalTheoryStates.Enter;
                            Game.Player.Character.Position = new Vector3(-1143.263f, -2182.974f, 13.38304f);
                            Game.Player.Character.Heading = 122.8170f;
                            break;

                        case TruckPracticalTheoryStates.Enter:
                            // The marker is raised 1 unit above the truck, instead of the 0.3 used
                            // for the car and bike.
                            DrawMarker(0, (carTestVehicle.AbovePosition + new Vector3(0, 0, 1f)), 1, 0, 255, 255, 255, true, true);
                            GTA.UI.Screen.ShowSubtitle("Enter the marked vehicle", 2500);
                            if (Game.Player.Character.IsInVehicle(carTestVehicle) == true)
                            {
                                // The trailer gets its blip only once the player is in the truck.
                                dmvTestPed.PlayAmbientSpeech("GENERIC_HI");
                                truckPracticalTheoryState = TruckPracticalTheoryStates.ConnectTheTrailer;
                                bikeTestVehcile.AddBlip();
                                bikeTestVehcile.AttachedBlip.Sprite = BlipSprite.Trailer;
                                bikeTestVehcile.AttachedBlip.Name = "Trailer";
                            }
                            break;

                        case TruckPracticalTheoryStates.ConnectTheTrailer:
                            DrawMarker(0, (bikeTestVehcile.AbovePosition + new Vector3(0, 0, 1f)), 1, 0, 255, 255, 255, true, true);
                            GTA.UI.Screen.ShowSubtitle("Connect the marked trailer", 2500);
                            // The hook-up test is whether the truck and trailer are attached. Once
                            // it passes, Drive starts, the route timer is set and a blip with a
                            // route is created at the destination.
                            if(Function.Call<bool>(Hash.IS_ENTITY_ATTACHED_TO_ENTITY, carTestVehicle, bikeTestVehcile) == true)
                            {
                                truckPracticalTheoryState = TruckPracticalTheoryStates.Drive;

                                testTimerRoute = Game.GameTime;

                                targetBlipPractical = World.CreateBlip(new Vector3(638.6571f, -2759.479f, 6.332829f));
                                targetBlipPractical.ShowRoute = true;

                                curCheckpointl = 1;
                                // Both vehicles' health and the trailer's body health are reset to
                                // 1000 at hook-up. Damage taken while reversing onto the trailer
                                // therefore does not count toward the 550 failure threshold.
                                bikeTestVehcile.Health = 1000;
                                bikeTestVehcile.BodyHealth = 1000;
                                carTestVehicle.Health = 1000;
                            }
                            break;
                        case TruckPracticalTheoryStates.Drive:

                            // Health is read at the start of every Drive frame. The subtitle shows
                            // the average of the truck's health and the trailer's body health, for
                            // example (900 + 700) / 2 = 800, while the fail check at the end tests
                            // the two values separately.
                            float truckHealth =(float)carTestVehicle.Health;
                            float trailerBodyHealth = (float)bikeTestVehcile.BodyHealth;
                            float averageHealth = (truckHealth + trailerBodyHealth) / 2f;
                            // All route and parking checks run only while the trailer is attached.
                            // When it is detached the player sees only a reconnect message and
                            // nothing moves on.
                            if (Function.Call<bool>(Hash.IS_ENTITY_ATTACHED_TO_ENTITY, carTestVehicle, bikeTestVehcile) == true)
                            {

                                // curCheckpointl is a stage number here: 1 while driving out, 2
                                // once within 50 units of the destination, 3 once parked.
                                if (curCheckpointl == 1)
                                {
                                    GTA.UI.Screen.ShowSubtitle($"Drive to the destination with minimal damage to the truck or cargo~n~Truck/Cargo Health: {averageHealth}", 2500);

                                }
                                else
                                {
                                    GTA.UI.Screen.ShowSubtitle($"Reverse park the trailer in the designated bay", 2500);

                                }

                                // Within 50 units of the destination the stage becomes 2 and the
                                // bay is graded by truck heading: green for 303–310, yellow for
                                // 270–302.9 or 311–345, red otherwise. The parking test measures
                                // the trailer, not the truck, against the bay point within 2.5
                                // units, and requires the truck at speed 0.1 or less.
                                if (carTestVehicle.Position.DistanceTo(new Vector3(638.6571f, -2759.479f, 6.332829f)) <= 50f)
                            {
                                if(curCheckpointl == 1)
                                {
                                    curCheckpointl=2;
                                }
                                if (carTestVehicle.Heading >= 303f && carTestVehicle.Heading <= 310f)
                                {
                                    World.DrawMarker(MarkerType.HorizontalBars, new Vector3(638.3571f, -2759.479f, 5.232829f), new Vector3(135f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(4.5f, 1.5f, 10f), Color.Green);
                                    if (bikeTestVehcile.Position.DistanceTo(new Vector3(638.6571f, -2759.479f, 6.332829f)) <= 2.5f)
                                    {
                                        if (carTestVehicle.Speed <= .1)
                                        {
                                            // Only stage 2 can finish: the name is loaded,
                                            // endTestTimer started and stage 3 entered. For
                                            // example, heading 306, trailer 2 units from the bay
                                            // point and truck stopped finishes; heading 300 draws
                                            // yellow and cannot.
                                            if(curCheckpointl == 2)
                                            {
                                                string name4 = UltimateConfig.GetValue<string>("Persistent Settings", "Player Name", "");
                                                PassCertificateName.Text = name4 ?? "";

                                                endTestTimer = Game.GameTime;
                                                    curCheckpointl = 3;
                                                
                                              
                                            }
                                        }
                                    }
                                }
                                else if ((carTestVehicle.Heading <= 302.9f && carTestVehicle.Heading >= 270f) || (carTestVehicle.Heading >= 311f && carTestVehicle.Heading <= 345f))
                                {
                                    World.DrawMarker(MarkerType.HorizontalBars, new Vector3(638.3571f, -2759.479f, 5.232829f), new Vector3(135f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(4.5f, 1.5f, 10f), Color.Yellow);
                                }
                                else
                                {
                                    World.DrawMarker(MarkerType.HorizontalBars, new Vector3(638.3571f, -2759.479f, 5.232829f), new Vector3(135f, 100f, 0f), new Vector3(90f, 30f, 45f), new Vector3(4.5f, 1.5f, 10f), Color.Red);
                                }
                            }
                            }
                            else
                            {
                                GTA.UI.Screen.ShowSubtitle($"Reconnect the trailer", 2500);

                            }

                            // Every 5000 ms of game time the destination blip's route flag is
                            // turned off and on again, and testTimerRoute is restarted.
                            if (Game.GameTime >= testTimerRoute + 5000)
                            {
                                targetBlipPractical.ShowRoute = false;
                                targetBlipPractical.ShowRoute = true;
                                testTimerRoute = Game.GameTime;
                            }

                            // Stages 1 and 2 do nothing in this switch; their work is in the
                            // attachment block above. Stage 3 shows the truck certificate with
                            // input blocked.
                            switch (curCheckpointl)
                            {
                                case 1:
                                   
                                    break;
                                case 2:
                                   
                                    break;
                                case 3:
                                    TruckPassCertificate.Draw();
                                    PassCertificateName.Draw();
                                    Game.DisableAllControlsThisFrame();
                                    // After 8000 ms the truck, trailer, examiner and blip are
                                    // deleted, the player goes back to the court-house entry, the
                                    // flags are cleared and HasTruckDrivingLicense is set and
                                    // saved.
                                    if (Game.GameTime >= (endTestTimer + 8000))
                                    {
                                        if (carTestVehicle != null)
                                        {
                                            carTestVehicle.Delete();
                                            carTestVehicle = null;
                                        }
                                        if (dmvTestPed != null)
                                        {
                                            dmvTestPed.Delete();
                                            dmvTestPed = null;
                                        }
                                        if (bikeTestVehcile != null)
                                        {
                                            bikeTestVehcile.Delete();
                                            bikeTestVehcile = null;
                                        }
                                        if (targetBlipPractical != null)
                                        {
                                            targetBlipPractical.Delete();
                                            targetBlipPractical = null;
                                        }

                                        truckPracticalActive = false;
                                        Game.Player.Character.Position = new Vector3(-544.5625f, -204.2463f, 38.21581f);
                                        Game.Player.IsInvincible = false;
                                        atCourtHouse = false;
                                        bikeTheoryActive = false;
                                        carTheoryActive = false;
                                        truckTheoryActive = false;
                                        ShowingLicensePage = false;
                                        HasTruckDrivingLicense = true;
                                        FailsAtTest = 0;
                                        SaveDrivingTestStats();
                                        Game.Player.IgnoredByEveryone = false;
                                        Game.Player.IsInvincible = false;
                                        ShowAllBlips();

                                    }
                                    break;
                            }
                            // Damage fail: either health at or below 550 ends the test, whether or
                            // not the trailer is attached and even in stage 3, so damage between
                            // parking and cleanup still counts. For example, truck 600 and trailer
                            // 540 fails even though their average, 570, is above 550.
                            if (truckHealth <= 550 || trailerBodyHealth <= 550)
                            {
                                if (carTestVehicle != null)
                                {
                                    carTestVehicle.Delete();
                                    carTestVehicle = null;
                                }
                                if (dmvTestPed != null)
                                {
                                    dmvTestPed.Delete();
                                    dmvTestPed = null;
                                }
                                if (bikeTestVehcile != null)
                                {
                                    bikeTestVehcile.Delete();
                                    bikeTestVehcile = null;
                                }
                                if (targetBlipPractical != null)
                                {
                                    targetBlipPractical.Delete();
                                    targetBlipPractical = null;
                                }

                                // The failure path clears truckPracticalActive and the court-house
                                // and theory flags, returns the player to the entry point and
                                // shows a failure subtitle. No license is set and nothing is
                                // saved.
                                FailsAtTest = 0;
                                Game.Player.Character.Position = new Vector3(-544.5625f, -204.2463f, 38.21581f);
                                atCourtHouse = false;
                                truckPracticalActive = false;
                                bikeTheoryActive = false;
                                carTheoryActive = false;
                                truckTheoryActive = false;
                                ShowingLicensePage = false;
                                Game.Player.IgnoredByEveryone = false;
                                Game.Player.IsInvincible = false;
                                GTA.UI.Screen.ShowSubtitle("You failed the truck test", 5000);
                                ShowAllBlips();
                            }

                            break;
                    }
                }
            }
            else
            {
                // Outside the court house the method only draws the entry marker each frame and
                // waits for the prompt. The marker sits a little off and above the 1.5-unit
                // trigger point checked next.
                DrawMarker(29, new Vector3(-545.1615f, -204.0429f, 38.91516f), .8f, 255, 255, 0, 255, false, true);

                // The prompt appears only when the player is within 1.5 units of the entry point,
                // has no wanted level and is on foot, all in the same frame.
                if (Game.Player.Character.Position.DistanceTo(new Vector3(-544.5625f, -204.2463f, 38.21581f)) <= 1.5f)
                {
                    if(Game.Player.WantedLevel <= 0)
                    {
                        if (Game.Player.Character.IsInVehicle() == false)
                        {
                            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open the menu", false);
                            if (Game.IsControlJustPressed(Control.Context))
                            {
                                // If any menu in MenuPool is open, the context press is ignored by
                                // returning from the whole method; nothing follows it in this
                                // method.
                                if (MenuPool.AreAnyVisible)
                                    return;

                                // Entering clears the car and bike practical flags and the three
                                // theory flags, sets ShowingLicensePage, reloads the stored stats
                                // and starts on the landing page. Setting atCourtHouse last makes
                                // the next call take the court-house branch.
                                carPracticleActive = false;
								bikePracticalActive = false;
								bikeTheoryActive = false;
								carTheoryActive = false;
								truckTheoryActive = false;
								ShowingLicensePage = true;
                                LoadDrivingTestStatsFromFile();
                                landingPageState = LandingPageStates.LandingPage;
                                atCourtHouse = true;


                            }
                        }
                    }

                }
            }
        }
    }
}
