/*
 * Carries the outcome of an image composition: a result code, the GameObject produced and a
 * message, set once in the constructor and only read afterwards.
 */
using UnityEngine;

public class ImageComposeResult
{
    private ResultCode resultCode;

    private GameObject file;

    private string msg;

    public ImageComposeResult(ResultCode resultCode, GameObject file, string msg)
    {
        this.resultCode = resultCode;
        this.file = file;
        this.msg = msg;
    }

    public ResultCode getResultCode()
    {
        return resultCode;
    }

    public GameObject getFile()
    {
        return file;
    }

    public string getMsg()
    {
        return msg;
    }

    public override string ToString()
    {
        // The GameObject is left out of the text.
        return "ImageComposeResult[resultCode=" + resultCode.ToString() + ", msg='" + msg + "']";
    }
}
