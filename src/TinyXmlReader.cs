/*
 * Walks forward through an XML string, one tag per Read call. It exposes the tag name, whether the
 * tag opens or closes, and for opening tags the trimmed text up to the next '<'. Attributes are
 * skipped, because the name ends at the first space or '>'. For example, "<a x='1'> hi </a>" reads
 * as opening "a" with content "hi", then closing "a".
 */
using UnityEngine;
using System;

public class TinyXmlReader {
	
    public bool isOpeningTag = false;

    public string tagName           = string.Empty;
    public string content           = string.Empty;
    private string xmlString        = string.Empty;

    private int idx = 0;

    public TinyXmlReader(string newXmlString)
	{
        xmlString = newXmlString;
    }

    private int IndexOf(char _c, int _i)
	{
        for (int i=_i; i<xmlString.Length; i++)
		{
            if (xmlString[i] == _c)
			{
                return i;
            }
        }

        return (-1);
    }

    public bool Read() {
        // Once no '<' remains, idx stays -1 and every later Read returns false.
        if (idx > -1)
		{
            idx = xmlString.IndexOf("<", idx);
        }

        if (idx == -1)
		{
            return (false);
        }

        idx ++;

        int end     = IndexOf('>', idx);
        int parm    = IndexOf(' ', idx);

        if (parm == -1 || end < parm)
		{
            parm = end;
        }

        if (end == -1)
		{
            return (false);
        }

        tagName = xmlString.Substring(idx, parm-idx);

        // The next search starts at this tag's '>', just past the name.
        idx = end;

        if (tagName.StartsWith("/"))
		{
            isOpeningTag = false;
            tagName = tagName.Remove(0,1);
        }
		else
		{
            isOpeningTag = true;
        }

        if (isOpeningTag)
		{
            int nextTagPos = xmlString.IndexOf("<", idx);
            if (nextTagPos == -1)
			{
                return (false);
            }

            content = xmlString.Substring(idx+1, nextTagPos - idx - 1);
            content = content.Trim();
        }

        return (true);
    }

    public bool Read(string endingTag)
	{
        bool res = Read();
        // Returns false on the named closing tag, so a loop over a parent element stops at its
        // end.
        if (tagName == (endingTag) && !isOpeningTag)
            res = false;
        return res;
    }
}
