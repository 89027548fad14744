/*
 * Drives a multi-panel login window. Panel p1 takes an account and password or starts the Wx or
 * phone-code flows. Panel p2 collects a mobile number and a verification code, p3 or p5 collect a
 * new password for registration or reset, and p4 or p6 follow a successful registration or reset.
 * The IsResetPass flag, set when p2 is entered, decides whether the code request, the Next button
 * and the final submit follow the registration path or the reset path. Logins end in SendLoginReq
 * or OnWxLoginFinish, which store the credentials and login result in LocalSaveData and may open
 * the product list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Models;
using Command;
using JsonFx.Json;

namespace Assets.Scripts.Windows
{
    class LoginWnd : Window<LoginWnd>
    {
        public override string PrefabName
        {
            get { return "LoginWnd"; }
        }

        /// <summary>
        /// True while the phone-code panels serve a password reset, false for registration.
        /// OnShowForgetPass sets it, and OnOpen and OnShowP2 clear it.
        /// </summary>
        private bool IsResetPass = false;
        UiClass Ui = new UiClass();

        /// <summary>
        /// Seconds left on the resend countdown shown on the send-code button. UpdateSendLabel
        /// counts it down and sets it back to 60 when it finishes.
        /// </summary>
        int SendLabelNum = 60;

        /// <summary>
        /// Holds the window's widgets, each bound by its NGuiPathAttrib path under the prefab.
        /// Entries with EventElementOnClick also name the public method of this window that the
        /// click is routed to, so renaming one of those methods means changing its attribute string
        /// as well.
        /// </summary>
        class UiClass:AUiClass
        {
            [NGuiPathAttrib("Bg/p1")]
            public GameObject p1;
            [NGuiPathAttrib("Bg/p2")]
            public GameObject p2;
            [NGuiPathAttrib("Bg/p3")]
            public GameObject p3;
            [NGuiPathAttrib("Bg/p4")]
            public GameObject p4;
            [NGuiPathAttrib("Bg/p5")]
            public GameObject p5;
            [NGuiPathAttrib("Bg/p6")]
            public GameObject p6;

            [NGuiPathAttrib("Bg/p1/BtnWxLogin", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnWxLogin")]
            public GameObject BtnWxLogin;
            [NGuiPathAttrib("Bg/p1/BtnForgetPass", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnShowForgetPass")]
            public GameObject BtnForgetPass;
            [NGuiPathAttrib("Bg/p1/BtnSignIn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnShowP2")]
            public GameObject BtnSignIn;
            [NGuiPathAttrib("Bg/p2/BtnCancel", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCancelSignIn")]
            public GameObject BtnCancelSignIn;

            [NGuiPathAttrib("Bg/p2/InputMobile")]
            public UIInput InputMobile;
            [NGuiPathAttrib("Bg/p2/InputCode")]
            public UIInput InputCode;
            [NGuiPathAttrib("Bg/p2/BtnNext", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCheckMobile")]
            public GameObject BtnNextCheckMobile;
            [NGuiPathAttrib("Bg/p2/BtnSendMsg", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSendCode")]
            public GameObject BtnSendMsg;
            [NGuiPathAttrib("Bg/p2/BtnSendMsg/Label")]
            public UILabel BtnSendCodeLabel;


            [NGuiPathAttrib("Bg/p3/InputP1")]
            public UIInput RegInputP1;
            [NGuiPathAttrib("Bg/p3/InputP2")]
            public UIInput RegInputP2;

            [NGuiPathAttrib("Bg/p5/InputP1")]
            public UIInput ResetInputP1;
            [NGuiPathAttrib("Bg/p5/InputP2")]
            public UIInput ResetInputP2;


            [NGuiPathAttrib("Bg/p3/BtnNext", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickReg")]
            public GameObject BtnReg;
            [NGuiPathAttrib("Bg/p5/BtnNext", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickReset")]
            public GameObject BtnReset;
            [NGuiPathAttrib("Bg/p1/TxtName")]
            public UIInput TxtName;
            [NGuiPathAttrib("Bg/p1/TxtPass")]
            public UIInput TxtPass;
            [NGuiPathAttrib("Bg/p1/BtnLogin", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnLogin")]
            public GameObject BtnLogin;
            [NGuiPathAttrib("Bg")]
            public UITexture Bg;
            [NGuiPathAttrib("Bg/l2", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickPhone")]
            public GameObject BtnPhone;

            [NGuiPathAttrib("Bg/p4/BtnDemo", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnGuestLogin")]
            public GameObject BtnGuestLogin;

            [NGuiPathAttrib("Bg/p4/BtnContract", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnContract")]
            public GameObject BtnSignContract;
            [NGuiPathAttrib("Bg/p6/BtnContract", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnResetFinish")]
            public GameObject BtnResetFinish;


        }
        /// <summary>
        /// Registers the widget holder so the base window can bind the attributed fields before
        /// OnOpen uses them.
        /// </summary>
        protected override void OnBindUi()
        {
            AUi = new AUiClass[] { Ui };
        }

        /// <summary>
        /// On every open this puts the window back on the login panel, sizes the background to the
        /// panel's window height, and refills the saved credentials only when the last login was by
        /// mobile. It then hooks the input events and fetches a remote UI config that can hide the
        /// sign-in button.
        /// </summary>
        protected override void OnOpen()
        {
            // The Wx button is shown only when the plugin reports that the Wx app is installed.
            if (Global.PluginIsWxInstall())
            {
                Ui.BtnWxLogin.SetActive(true);
            }
            else
            {
                Ui.BtnWxLogin.SetActive(false);
            }

            IsResetPass = false;
            Ui.p1.SetActive(true);
            Ui.p2.SetActive(false);
            Ui.p3.SetActive(false);
            Ui.p4.SetActive(false);
            Ui.p5.SetActive(false);
            Ui.p6.SetActive(false);

            // The background height follows the UIPanel window size, so a window 1920 high gives
            // Bg.height 1920; the cast drops any fraction.
            Vector2 res = WndObject.GetComponent<UIPanel>().GetWindowSize();
            Ui.Bg.height = (int)res.y;



            // The saved name and password are refilled only after a mobile login; after a Wx login
            // LoginType is Wx and the fields keep their prefab values.
            if (LocalSaveData.Instance.LoginType == LoginType.Mobile.ToString())
            {
                Ui.TxtName.value = LocalSaveData.Instance.Name;
                Ui.TxtPass.value = LocalSaveData.Instance.Pass;
            }
            Ui.TxtName.onSubmit.Add(new EventDelegate(OnNameSubmit));
            Ui.TxtPass.onSubmit.Add(new EventDelegate(OnPassSubmit));
            // Both the mobile and the code field use onChange, so the Next button state is
            // recomputed on every edit in either field.
            Ui.InputMobile.onChange.Add(new EventDelegate(OnMobileSubmit));
            Ui.InputCode.onChange.Add(new EventDelegate(OnMobileSubmit));
            Ui.ResetInputP2.onSubmit.Add(new EventDelegate(SubmitResetPass));

            // The config file name includes the bundle version, so each bundle version reads its
            // own UiConfig file.
            var rs = new RequestState
            {
                FullUrl = string.Format("{0}/CarAssetBundle/Config/UiConfig_{1}.txt",
                                    RequestState.BaseUrl, Global.PluginGetBundleVersion),
                ResponseType = RequestState.EnumResponseType.String,
                OnFinish = o =>
                {
                    // An empty response leaves the sign-in button as the prefab set it.
                    if (string.IsNullOrEmpty(o.ResponseData))
                    {
                        return;
                    }
                    var d = ConfigFileReader.Instance.Read(o.ResponseData);
                    
                    // Only the exact value "0" hides the sign-in button; any other value shows it,
                    // and a missing key leaves it unchanged.
                    if (d.ContainsKey("ShowReg"))
                    {
                        var s = d["ShowReg"];
                        if (s == "0")
                        {
                            Ui.BtnSignIn.SetActive(false);
                        }
                        else
                        {
                            Ui.BtnSignIn.SetActive(true);
                        }
                    }
                }
            };

            HttpGet(rs, false);


        }

        private void OnRegPassSubmit()
        {
            SubmitReg();
        }

        public void OnClickReg(GameObject go)
        {
            SubmitReg();
        }
        /// <summary>
        /// Registers the mobile number and code from p2 with the password from p3. Nothing is sent,
        /// and no message is shown, when the first password is blank after trimming or when the two
        /// entries differ.
        /// </summary>
        private void SubmitReg()
        {

            if (Ui.RegInputP1.value.Trim().Length == 0) return;
            if (Ui.RegInputP1.value.Trim() == Ui.RegInputP2.value.Trim())
            {
                HttpNetClient.Instance.HttpPost(new RequestState
                {
                    PostData = JsonWriter.Serialize(new Models.RegReq
                    {
                        Account = Ui.InputMobile.value.Trim(),
                        Pass = Ui.RegInputP1.value.Trim(),
                        Code = Ui.InputCode.value.Trim()
                    }),
                    Action = string.Format("RegAccount"),
                    Controller = "Login",
                    OnFinish = o =>
                    {
                        // On success the window moves to p4 and saves the credentials. It then
                        // logs in in the background with isSwitchToProduct false, so the window
                        // stays on p4 instead of opening the product list.
                        Ui.p3.SetActive(false);
                        Ui.p4.SetActive(true);
                        LocalSaveData.Instance.Name = Ui.InputMobile.value.Trim();
                        LocalSaveData.Instance.Pass = Ui.RegInputP1.value.Trim();
                        UMPushAndroid.addAlias(LocalSaveData.Instance.Name, UMPushAlias.None);
                        WindowHelper.StartCoroutine(SendLoginReq(LocalSaveData.Instance.Name, LocalSaveData.Instance.Pass, false));
                        
                    },

                    OnErr = o =>
                    {
                        // The server's response body is shown as the error text.
                        Global.PluginMakeToast(o.ResponseData);
                    }


                });
            }
        }

        /// <summary>
        /// Runs the same checks and sends the same payload shape as SubmitReg, but posts
        /// ResetAccount with the p5 passwords. It runs from BtnReset or from submitting the second
        /// reset field.
        /// </summary>
        private void SubmitResetPass()
        {
            if (Ui.ResetInputP1.value.Trim().Length == 0) return;
            if (Ui.ResetInputP1.value.Trim() == Ui.ResetInputP2.value.Trim())
            {
                HttpNetClient.Instance.HttpPost(new RequestState
                {
                    PostData = JsonWriter.Serialize(new Models.RegReq
                    {
                        Account = Ui.InputMobile.value.Trim(),
                        Pass = Ui.ResetInputP1.value.Trim(),
                        Code = Ui.InputCode.value.Trim()
                    }),
                    Action = string.Format("ResetAccount"),
                    Controller = "Login",
                    OnFinish = o =>
                    {
                        // After a reset the window shows p6 and logs in without leaving;
                        // OnResetFinish then opens the product list.
                        Ui.p5.SetActive(false);
                        Ui.p6.SetActive(true);
                        LocalSaveData.Instance.Name = Ui.InputMobile.value.Trim();
                        LocalSaveData.Instance.Pass = Ui.ResetInputP1.value.Trim();
                        WindowHelper.StartCoroutine(SendLoginReq(LocalSaveData.Instance.Name, LocalSaveData.Instance.Pass, false));
                    },
                    OnErr = o =>
                    {
                        Global.PluginMakeToast(o.ResponseData);
                    }
                });
            }
        }
        /// <summary>
        /// Enables Next only when the trimmed mobile is non-empty and the trimmed code has at least
        /// 4 characters. For example, "1234" enables it and "123" disables it; there is no upper
        /// bound and no digit check.
        /// </summary>
        private void OnMobileSubmit()
        {
            UIButton b = Ui.BtnNextCheckMobile.GetComponent<UIButton>();
            if (Ui.InputMobile.value.Trim().Length>0 && Ui.InputCode.value.Trim().Length>=4)
            {
                b.isEnabled = true;
            }
            else
            {
                b.isEnabled = false;
            }
        }
        private void OnPassSubmit()
        {
            var name = Ui.TxtName.value.Trim();
            var pass = Ui.TxtPass.value.Trim();

            WindowHelper.StartCoroutine(SendLoginReq(name, pass, true));
        }
        
        /// <summary>
        /// Submitting the name field moves focus to the password field, whose submit starts the
        /// login.
        /// </summary>
        private void OnNameSubmit()
        {
            Ui.TxtName.isSelected = false;
            Ui.TxtPass.isSelected = true;
        }

        public void OnLogin(GameObject o)
        {
            var name = Ui.TxtName.value.Trim();
            var pass = Ui.TxtPass.value.Trim();
            WindowHelper.StartCoroutine(SendLoginReq(name, pass, true));
        }
        /// <summary>
        /// Waits for the end of the frame, then posts the login. A null LoginId is reported as
        /// wrong credentials and stops there. Otherwise the client is registered under the name,
        /// and the credentials, partner id, full result and mobile login type are saved. The iOS
        /// push token is bound if one is stored, and the product list opens only when
        /// isSwitchToProduct is true.
        /// </summary>
        private IEnumerator SendLoginReq(string name,string pass,bool isSwitchToProduct)
        {
            yield return new WaitForEndOfFrame();

            HttpNetClient.Instance.HttpPost(new RequestState
            {
                PostData = JsonWriter.Serialize(new Models.LoginReq
                {
                    Account = name,
                    Pass = pass,
                }),
                Action = string.Format("Login"),
                Controller = "Login",
                OnFinish = delegate(RequestState o)
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("login err");
                    }

                    var loginResult = o.Deserialize<LoginResult>();
                    if (loginResult.LoginId == null)
                    {
                        Global.PluginMakeToast("用户名密码错误");
                        return;
                    }

                    MainScript.Instance.ClientReg(name);

                    LocalSaveData.Instance.Name = name;
                    LocalSaveData.Instance.Pass = pass;
                    LocalSaveData.Instance.PartnerId = loginResult.PartnerId;
                    LocalSaveData.Instance.LoginInfo = loginResult;
                    LocalSaveData.Instance.LoginType = LoginType.Mobile.ToString();
                    
                    if (!string.IsNullOrEmpty(LocalSaveData.Instance.IosPushToken))
                    {
                        this.SendBindIosPushToken();
                    }
                    UMPushAndroid.addAlias(LocalSaveData.Instance.Name, UMPushAlias.None);
                    if (isSwitchToProduct)
                    {
                        Close(0);
                        Window<ProductListWnd>.Instance.Open();
                    }
                },
                OnErr = o =>
                {
                    // A 400 response shows the server's message; any other failure shows a network
                    // error that names the base URL.
                    if (o.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        Global.PluginMakeToast(o.ResponseData);
                    }
                    else
                    {
                        Global.PluginMakeToast(string.Format("网络错误: {0}", RequestState.BaseUrl));
                    }
                }
            });
        }

        /// <summary>
        /// A fire-and-forget post that puts the stored push token and account name in the action
        /// path; no result or error is handled.
        /// </summary>
        private void SendBindIosPushToken()
        {
            HttpNetClient.Instance.HttpPost(new RequestState
            {
                Action = string.Format("BindIosDeviceId/{0}/{1}", LocalSaveData.Instance.IosPushToken, LocalSaveData.Instance.Name),
                Controller = "Login",
                OnFinish = null
            });
        }
       
        public void OnClickPhone(GameObject go)
        {
            Global.PluginOpenUrl("telprompt:4000000000");
        }

        /// <summary>
        /// Enters p2 for registration: clears IsResetPass, re-enables the send-code button, empties
        /// the code field and disables Next until OnMobileSubmit sees valid input.
        /// </summary>
        public void OnShowP2(GameObject go)
        {
            IsResetPass = false;
            Ui.p1.SetActive(false);
            Ui.p2.SetActive(true);
            Ui.BtnSendMsg.GetComponent<BoxCollider>().enabled = true;
            Ui.InputCode.value = string.Empty;
            UIButton b = Ui.BtnNextCheckMobile.GetComponent<UIButton>();
            b.isEnabled = false;
        }

        public void OnCancelSignIn(GameObject go)
        {
            Ui.p2.SetActive(false);
            Ui.p1.SetActive(true);
        }
        /// <summary>
        /// Next on p2 goes to p5 in reset mode or to p3 in registration mode. The code is not
        /// checked here; it is sent with the final register or reset request.
        /// </summary>
        public void OnCheckMobile(GameObject go)
        {
            if (IsResetPass)
            {
                Ui.p2.SetActive(false);
                Ui.p5.SetActive(true);

            }
            else
            {
                Ui.p2.SetActive(false);
                Ui.p3.SetActive(true);

            }
        }

        /// <summary>
        /// Requires a non-empty mobile number, then disables the send button's collider so repeated
        /// taps are blocked while the request runs. The two branches differ only in the action
        /// name. On success both show a toast and start the countdown; on error both re-enable the
        /// button and show the server text, or a generic network error if the body is empty.
        /// </summary>
        public void OnSendCode(GameObject go)
        {
            
            if (Ui.InputMobile.value.Trim().Length == 0)
            {
                Global.PluginMakeToast("请输入手机号");
                return;
            }
            Ui.BtnSendMsg.GetComponent<BoxCollider>().enabled = false;
            if (IsResetPass)
            {
                HttpNetClient.Instance.HttpPost(new RequestState
                {
                    Action = string.Format("SendResetCode/{0}", Ui.InputMobile.value.Trim()),
                    Controller = "Login",
                    OnFinish = o =>
                    {
                        Global.PluginMakeToast("验证码已发送");
                        MsgSendSuccess();
                    },
                    OnErr = o =>
                    {
                        Ui.BtnSendMsg.GetComponent<BoxCollider>().enabled = true;
                        if (string.IsNullOrEmpty(o.ResponseData))
                        {
                            Global.PluginMakeToast("网络错误");
                        }
                        else
                        {
                            Global.PluginMakeToast(o.ResponseData);
                        }
                    }
                });

            }
            else
            {
                HttpNetClient.Instance.HttpPost(new RequestState
                {
                    Action = string.Format("SendRegCode/{0}", Ui.InputMobile.value.Trim()),
                    Controller = "Login",
                    OnFinish = o =>
                    {
                        Global.PluginMakeToast("验证码已发送");
                        MsgSendSuccess();
                    },
                    OnErr = o =>
                    {
                        Ui.BtnSendMsg.GetComponent<BoxCollider>().enabled = true;
                        if (string.IsNullOrEmpty(o.ResponseData))
                        {
                            Global.PluginMakeToast("网络错误");
                        }
                        else
                        {
                            Global.PluginMakeToast(o.ResponseData);
                        }
                    }
                });
            }

        }

        /// <summary>
        /// Handle to the running countdown, kept so that a new successful send can stop the old
        /// one.
        /// </summary>
        private Coroutine sendLabelCoroutine;
        /// <summary>
        /// A running countdown is stopped and its number reset to 60, so a fresh send restarts from
        /// the full minute instead of continuing the old count.
        /// </summary>
        private void MsgSendSuccess()
        {
            if (sendLabelCoroutine != null)
            {
                WindowHelper.StopCoroutine(sendLabelCoroutine);
                SendLabelNum = 60;
            }
            sendLabelCoroutine = WindowHelper.StartCoroutine(UpdateSendLabel());

        }
        /// <summary>
        /// Shows the number, then decrements it, so the label reads 60s, 59s, down to 1s over about
        /// 60 seconds. Once the number reaches 0 it is set back to 60 and the send button becomes
        /// clickable again, while the label keeps its last text.
        /// </summary>
        private IEnumerator UpdateSendLabel()
        {
            while (SendLabelNum > 0)
            {

                Ui.BtnSendCodeLabel.text = string.Format("已发送({0}s)", SendLabelNum--);
                yield return new WaitForSeconds(1);
            }
            SendLabelNum = 60;
            Ui.BtnSendMsg.GetComponent<BoxCollider>().enabled = true;

        }



        /// <summary>
        /// Guest entry closes the login window and opens the product list without any request or
        /// saved credentials.
        /// </summary>
        public void OnGuestLogin(GameObject go)
        {
            Close(0);
            Window<ProductListWnd>.Instance.Open();
        }

        public void OnContract(GameObject go)
        {
            Close(0);
            Window<OptionWnd>.Instance.OpenContract();
        }

        //手机找回密码
        public void OnShowForgetPass(GameObject go)
        {
            // Same setup as OnShowP2 but in reset mode, so the code request and the Next button
            // follow the reset path.
            IsResetPass = true;
            Ui.p1.SetActive(false);
            Ui.p2.SetActive(true);
            Ui.BtnSendMsg.GetComponent<BoxCollider>().enabled = true;
            Ui.InputCode.value = string.Empty;
            UIButton b = Ui.BtnNextCheckMobile.GetComponent<UIButton>();
            b.isEnabled = false;
        }

        public void OnClickReset(GameObject go)
        {
            SubmitResetPass();
        }

        public void OnResetFinish(GameObject go)
        {
            Close(0);
            Window<ProductListWnd>.Instance.Open();

        }

        /// <summary>
        /// Stores OnWxLoginFinish as the callback MainScript calls with the Wx authorization code,
        /// then starts the plugin login.
        /// </summary>
        public void OnWxLogin(GameObject go)
        {
            MainScript.Instance.WxLoginEvent = OnWxLoginFinish;
            Global.PluginWxLogin();
        }

        public void OnWxLoginFinish(string code)
        {
            // The callback can arrive after this window has closed; with no WndObject it does
            // nothing.
            if (WndObject == null)
            {
                return;
            }

            this.HttpPost(new RequestState
            {

                Action = string.Format("WxLogin/{0}", code),
                Controller = "Login",
                OnFinish = delegate(RequestState o)
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("login err");
                    }
                    var loginResult = o.Deserialize<LoginResult>();
                    if (loginResult.LoginId == null)
                    {
                        Global.PluginMakeToast("用户名密码错误");
                        return;
                    }

                    // Unlike the mobile login, the account and password here come from the server
                    // result. LoginType is saved as Wx, so OnOpen will not refill the text fields
                    // next time, and this path always switches to the product list.
                    MainScript.Instance.ClientReg(loginResult.LoginAccount);

                    LocalSaveData.Instance.Name = loginResult.LoginAccount;
                    LocalSaveData.Instance.Pass = loginResult.Pass;
                    LocalSaveData.Instance.PartnerId = loginResult.PartnerId;
                    LocalSaveData.Instance.LoginInfo = loginResult;
                    LocalSaveData.Instance.LoginType = LoginType.Wx.ToString();
                    
                    if (!string.IsNullOrEmpty(LocalSaveData.Instance.IosPushToken))
                    {
                        this.SendBindIosPushToken();
                    }
                    Close(0);
                    Window<ProductListWnd>.Instance.Open();
                },
                OnErr = o =>
                {
                    if (o.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        Global.PluginMakeToast(o.ResponseData);
                    }
                    else
                    {
                        Global.PluginMakeToast(string.Format("网络错误: {0}", RequestState.BaseUrl));
                    }
                }

            });

        }
    }
}
