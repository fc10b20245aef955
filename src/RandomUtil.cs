/*
 * Random integer helpers over the half-open range [start, end). One picks a value outside a filter
 * list, one picks distinct values, and one picks distinct array elements by drawing distinct
 * indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomUtil {

	public static int Range(int start, int end, List<int> filter) {
        if (filter == null || filter.Count == 0) {
            return Random.Range(start, end);
        }

        int amount = 0;
        for (int i = start; i < end; i++ ) {
            if (!filter.Contains(i)) {
                amount++;
            }
        }

        // When the filter excludes every value, start - 1 is returned, a value outside the range.
        if (amount == 0) {
            return start - 1;
        }

        // Redraws until a value outside the filter turns up; the count above ensures that one
        // exists.
        int randomNumber = Random.Range(start, end);

        while (filter.Contains(randomNumber)) {
            randomNumber = Random.Range(start, end);
        }

        return randomNumber;
    }

    public static int[] NonRepetitiveRange(int start, int end, int size) {
        // Returns an empty array when size is not positive, the range is empty, or size exceeds
        // the number of values in the range; e.g. (0, 3, 4) gives an empty array, since only 0, 1
        // and 2 exist.
        if (size <= 0 || end <= start || (size > (end - start))) {
            return new int[0];
        }
        string temp = string.Empty;
        int[] randomNumbers = new int[size];
        for (int i = 0; i < size; i++) {
            //Here we use “_” to avoid such case: Buffer contains “12” and new number is “2”, 
            // in this case, we can’t compare because “12” contains “2”.
            int newNumber = Random.Range(start, end);
            while ((temp.IndexOf("_" + newNumber + "_"))!= -1) {
                newNumber = Random.Range(start, end);
            }
            temp += "_" + newNumber + "_";
            randomNumbers[i] = newNumber;
        }
        temp = null;
        return randomNumbers;
    }

    //Non-repetitive input array
    public static int[] NonRepetitiveArray(int[] array, int size) {
        if (size <= 0 || size > array.Length) {
            return new int[0];
        }
        // The indices are distinct but the values are not checked, so duplicates already in the
        // array can appear more than once in the result.
        int[] indexArray = NonRepetitiveRange(0, array.Length, size);
        int[] result = new int[size];
        for (int i = 0; i < size; i++) {
            result[i] = array[indexArray[i]];
        }

        return result;
    }
}
