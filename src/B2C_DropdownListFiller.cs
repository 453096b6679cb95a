/*
 * Appends one Dropdown option for each string in values, in order, to the dropdown's existing
 * options without clearing them first, so duplicate strings give duplicate options.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class B2C_DropdownListFiller : MonoBehaviour
{
    public void FillDropdownListVlaues(List<string> values, Dropdown dropdownGO)
    {
        foreach (var value in values)
        {
            Dropdown.OptionData option_value = new Dropdown.OptionData()
            {
                text = value
            };

            dropdownGO.options.Add(option_value);
        }
        values = new List<string>();
    }
}
